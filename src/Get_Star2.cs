public class Get_Star2 : Get_Star {

	protected override string Score_Key { get { return "TotalScore_2"; } }
}
