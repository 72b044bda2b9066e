/// <summary>
/// A team's record in a tournament or World Cup bracket. Public fields and an empty constructor
/// let GameStorage write it as XML.
/// </summary>
[System.Serializable]
public class tournamentTeam
{
	public string name;
	public int pointss;
	public int matchNumber;
	public bool playing;
	public int win;
	public int lose;
	public int draw;
	public bool alreadyPlayedWithHost;

	public tournamentTeam()
	{
	}

	public tournamentTeam(string name, int pointss, int matchNumber, bool playing, int win, int lose, int draw, bool alreadyPlayedWithHost)
	{
		this.name = name;
		this.pointss = pointss;
		this.matchNumber = matchNumber;
		this.playing = playing;
		this.win = win;
		this.lose = lose;
		this.draw = draw;
		this.alreadyPlayedWithHost = alreadyPlayedWithHost;
	}
}
