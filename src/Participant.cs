/// <summary>
/// Holds win and loss counts for a participant; isHigherRanked ranks by more wins first, then fewer
/// losses, and returns false when both counts are equal.
/// </summary>
public class Participant{
	
	public string navn;
	
	public int wins; // Runde antal wins
	public int losses;
	public int recentWins;
	public int recentLosses;
	public int aiWinChance; // I procent
	
	public bool isHigherRanked(Participant p){
		if(this.wins > p.wins){
			return true;
		} 
		
		if(this.wins < p.wins){
			return false;
		} 
		
		if(this.losses < p.losses){
			return true;
		} 
		
		if(this.losses > p.losses){
			return false;
		} 
		
		return false;
	}
	
}
