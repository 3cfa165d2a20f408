/// <summary>
/// Holds thirteen public string fields and no methods: p_id, p_year, p_month, then five
/// nick-and-score pairs from p_first to p_fifth, each null until set.
/// </summary>
public class world_fame_entry {

    public string p_id;
    public string p_year;
    public string p_month;
    public string p_first_nick;
    public string p_first_score;
    public string p_second_nick;
    public string p_second_score;
    public string p_third_nick;
    public string p_third_score;
    public string p_fourth_nick;
    public string p_fourth_score;
    public string p_fifth_nick;
    public string p_fifth_score;
}
