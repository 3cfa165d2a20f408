/// <summary>
/// Holds eight public string fields with no behavior, each null until assigned.
/// </summary>
public class world_best_entry {

    public string p_score;
    public string p_device_type;
    public string p_update_date;
    public string p_nick;
    public string p_image;
    public string p_image_small;
    public string p_hack_user;
    public string p_rank;
}
