/// <summary>
/// Plain int constants of the text broadcast: four runner markers (first, second, third, home),
/// the three bases of AISimulationManager.m_BaseRunner, and the top of the inning
/// (INNING_TYPE.eIT_TOP) as the visiting team's turn.
/// </summary>
public static class CDefinitionIndex
{
	public const int EAIRunnerCount = 4;
	public const int EMAXBaseRunner = 3;
	public const int EAttackFirst = (int)INNING_TYPE.eIT_TOP;
}
