using System;
using System.IO;
using System.Text.Json;

/// <summary>
/// One saved game: the Level_Status state and the player's place. The first values are those of
/// Level_Status.NewGame, so a slot without a file loads as a new game.
/// </summary>
[Serializable]
public class SaveData
{
	public string NamaPlayer = string.Empty;

	public bool PunyaHape;

	public bool PunyaSLR;

	public bool PunyaHandycam;

	public bool PakeTas = true;

	public bool BisaJongkok;

	public bool CutScene;

	public float mainCameraFOV = 40;

	public int Level;

	public int subLevel = 1;

	public bool LIMBO;

	public string SideEventStatus = "00000000";

	public bool KostumSMA = true;

	public bool KostumKebaya;

	public bool KostumHotPants;

	public bool KostumJeans;

	public int LimboCounter;

	public float Linda_pos_x;

	public float Linda_pos_y;

	public float Linda_pos_z;

	public float Linda_rot_y;
}

/// <summary>
/// Writes SaveLoad.data to a save file as JSON and reads it back.
/// </summary>
public static class SaveLoad
{
	public static SaveData data = new SaveData();

	private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

	public static void Save(string path)
	{
		string folder = Path.GetDirectoryName(Path.GetFullPath(path));
		Directory.CreateDirectory(folder);
		File.WriteAllText(path, JsonSerializer.Serialize(data, options));
	}

	/// <summary>
	/// A missing file gives a fresh SaveData, never the data of a slot loaded before.
	/// </summary>
	public static void Load(string path)
	{
		if (File.Exists(path))
			data = JsonSerializer.Deserialize<SaveData>(File.ReadAllText(path), options);
		else
			data = new SaveData();
	}
}
