public class Get_Star5 : Get_Star {

	protected override string Score_Key { get { return "TotalScore_3"; } }
}
