/*
 * Computes the level score as the maximum points minus the line and time penalties, never going
 * below zero.
 */
using UnityEngine;

public class CurrentLevelScoreCalculator : MonoBehaviour {


	[HideInInspector]
	public int maxLevelPoints;
	[HideInInspector]
	public int timeMax;
	[HideInInspector]
	public int noLinesMax;
	[HideInInspector]
	public int linesParam;
	[HideInInspector]
	public int timeParam;

	[HideInInspector]
	public LineManager lineManager;
	[HideInInspector]
	public int extraLinesPoints;
	[HideInInspector]
	public int extraTimePoints;

	void Start()
	{
		lineManager = GameObject.Find("MainObject").GetComponent<LineManager>();
	}

	public int CalculateScore()
	{
		// For example, a maximum of 1000 with penalties of 300 and 800 gives -100, which is
		// returned as 0.
		int score = maxLevelPoints - extraLinesPoints - extraTimePoints;
		if(score >= 0)
			return score;
		else
			return 0;
	}
}
