using System.Collections.Generic;

/// <summary>
/// The levels' timing. Each level runs through phases by its own clock; each phase gives the
/// spawners their intervals, and each level's boss comes at its time in the last phase.
/// </summary>
public class InfoData {

	// The second of the level clock at which each later phase starts.
	public static Dictionary<string, float> timeZones = new Dictionary<string, float>()
	{
		{"A2", 25}, {"A3", 50},
		{"B2", 25}, {"B3", 50},
		{"C2", 25}, {"C3", 50},
		{"D2", 25}, {"D3", 50},
		{"E2", 25}, {"E3", 50},
		{"F2", 20}, {"F3", 40}, {"F4", 60},
		{"G2", 20}, {"G3", 40}, {"G4", 60}
	};

	// Level n's boss time at [n-1].
	public static float[] spawnTimesBosses = {70, 70, 70, 70, 70, 75, 75};

	// Intervals in seconds by phase: [0] first enemy kind, [1] second enemy kind, [2] boss,
	// [3] armageddon, [4] dragon hatch, [5] imba line, [6] invincibility, [7] line enhance,
	// [8] extra lines. An enemy interval of -1 keeps that kind off in that phase.
	public static Dictionary<string, float[]> levelData1 = new Dictionary<string, float[]>()
	{
		{"A1", new float[] {3, -1, 0, 25, 20, 18, 15, 12, 10}},
		{"A2", new float[] {2.5f, 5, 0, 25, 20, 18, 15, 12, 10}},
		{"A3", new float[] {2, 4, 0, 25, 20, 18, 15, 12, 10}}
	};

	public static Dictionary<string, float[]> levelData2 = new Dictionary<string, float[]>()
	{
		{"B1", new float[] {3, -1, 0, 25, 20, 18, 15, 12, 10}},
		{"B2", new float[] {2.5f, 5, 0, 25, 20, 18, 15, 12, 10}},
		{"B3", new float[] {2, 4, 0, 25, 20, 18, 15, 12, 10}}
	};

	public static Dictionary<string, float[]> levelData3 = new Dictionary<string, float[]>()
	{
		{"C1", new float[] {3, -1, 0, 25, 20, 18, 15, 12, 10}},
		{"C2", new float[] {2.5f, 5, 0, 25, 20, 18, 15, 12, 10}},
		{"C3", new float[] {2, 4, 0, 25, 20, 18, 15, 12, 10}}
	};

	public static Dictionary<string, float[]> levelData4 = new Dictionary<string, float[]>()
	{
		{"D1", new float[] {3, -1, 0, 25, 20, 18, 15, 12, 10}},
		{"D2", new float[] {2.5f, 5, 0, 25, 20, 18, 15, 12, 10}},
		{"D3", new float[] {2, 4, 0, 25, 20, 18, 15, 12, 10}}
	};

	public static Dictionary<string, float[]> levelData5 = new Dictionary<string, float[]>()
	{
		{"E1", new float[] {3, -1, 0, 25, 20, 18, 15, 12, 10}},
		{"E2", new float[] {2.5f, 5, 0, 25, 20, 18, 15, 12, 10}},
		{"E3", new float[] {2, 4, 0, 25, 20, 18, 15, 12, 10}}
	};

	public static Dictionary<string, float[]> levelData6 = new Dictionary<string, float[]>()
	{
		{"F1", new float[] {3, -1, 0, 25, 20, 18, 15, 12, 10}},
		{"F2", new float[] {2.5f, 5, 0, 25, 20, 18, 15, 12, 10}},
		{"F3", new float[] {2, 4, 0, 25, 20, 18, 15, 12, 10}},
		{"F4", new float[] {1.5f, 3.5f, 0, 25, 20, 18, 15, 12, 10}}
	};

	public static Dictionary<string, float[]> levelData7 = new Dictionary<string, float[]>()
	{
		{"G1", new float[] {3, -1, 0, 25, 20, 18, 15, 12, 10}},
		{"G2", new float[] {2.5f, 5, 0, 25, 20, 18, 15, 12, 10}},
		{"G3", new float[] {2, 4, 0, 25, 20, 18, 15, 12, 10}},
		{"G4", new float[] {1.5f, 3.5f, 0, 25, 20, 18, 15, 12, 10}}
	};
}
