/* The tournament's state, shared by the scenes of a tournament. */
public class Tournament{
	
	public static Participant player;
	public static Participant opponent;
	public static GameDifficulty tournamentDifficulty;
	public static int tournamentRound;
	public static Participant[] upcomingFights; // Two and two meet, in order
	
}
