/// <summary>
/// Holds four public string fields, each null until something sets it.
/// </summary>
public class world_adv_entry 
{

    public string p_id;
    public string p_game_type;
    public string p_title;
    public string p_contents;
}
