/// <summary>
/// Holds seven public string fields, the same as world_best_entry minus p_update_date.
/// </summary>
public class world_rank_entry {

    public string p_score;
    public string p_device_type;
    public string p_nick;
    public string p_image;
    public string p_image_small;
    public string p_hack_user;
    public string p_rank;
}
