using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Writes the tournament and World Cup team lists as XML files under persistentDataPath, and
/// loads each back into the list it came from. Loading with no file leaves the list as it is.
/// </summary>
public class GameStorage
{
	static XmlSerializer serializer = new XmlSerializer(typeof(ArrayList), new Type[] { typeof(tournamentTeam) });

	public static void Save(ArrayList teams) { write("tournamentTeams.xml", teams); }
	public static void Load() { read("tournamentTeams.xml", GameConstants.tournamentPlayingTeams); }

	public static void wcSave(ArrayList teams) { write("wcTeams.xml", teams); }
	public static void wcS8Save(ArrayList teams) { write("wcKOTeams.xml", teams); }
	public static void wcS4Save(ArrayList teams) { write("wcSFTeams.xml", teams); }
	public static void wcFinalSave(ArrayList teams) { write("wcFinalTeams.xml", teams); }

	public static void wcLoad() { read("wcTeams.xml", wcGameConstants.wcPlayingTeams); }
	public static void wcS8Load() { read("wcKOTeams.xml", wcGameConstants.wcKOTeams); }
	public static void wcSFLoad() { read("wcSFTeams.xml", wcGameConstants.wcSFTeams); }
	public static void wcFinalLoad() { read("wcFinalTeams.xml", wcGameConstants.wcFinalTeams); }

	static string pathOf(string file)
	{
		return Path.Combine(Application.persistentDataPath, file);
	}

	static void write(string file, ArrayList teams)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		using (FileStream stream = File.Create(pathOf(file)))
		{
			serializer.Serialize(stream, teams);
		}
	}

	static void read(string file, ArrayList teams)
	{
		if (!File.Exists(pathOf(file)))
		{
			return;
		}
		using (FileStream stream = File.OpenRead(pathOf(file)))
		{
			ArrayList loaded = (ArrayList)serializer.Deserialize(stream);
			teams.Clear();
			teams.AddRange(loaded);
		}
	}
}
