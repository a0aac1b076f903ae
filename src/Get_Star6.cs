public class Get_Star6 : Get_Star {

	protected override string Score_Key { get { return "TotalScore_4"; } }
}
