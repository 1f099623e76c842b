/// <summary>The direction of splashscreen's fade.</summary>
public enum Fade
{
	In,
	Out
}
