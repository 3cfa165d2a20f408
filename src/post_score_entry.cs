/// <summary>
/// Bundles nine public string fields with no constructor, methods or validation, so each value
/// stays null until assigned.
/// </summary>
public class post_score_entry 
{
    public string p_score;
    public string p_item1_use_cnt;
    public string p_item2_use_cnt;
    public string p_item3_use_cnt;
    public string p_hit;
    public string p_maxsum;
    public string p_gametime;
    public string p_game_ver;
    public string p_ndate_value;
}
