/*
 * Keeps a Stars grid for five worlds of three rows by 16 levels, plus a fixed table of the same
 * shape, and a star total saved in PlayerPrefs. RefreshScore sums Stars, reports the total to the
 * hosting web page and saves it.
 */
using UnityEngine;

public class LevelPerfectData : MonoBehaviour {

	public int TotalStar = 0;
	/// <summary>
	/// Five worlds, each three arrays of 16 counts, all starting at zero; every entry counts toward
	/// TotalStar.
	/// </summary>
	public int[][][] Stars = new int[][][] {new int[3][] { new int[16], new int[16], new int[16]},
													new int[3][] { new int[16], new int[16], new int[16]},
													new int[3][] { new int[16], new int[16], new int[16]},
													new int[3][] { new int[16], new int[16], new int[16]},
													new int[3][] { new int[16], new int[16], new int[16]}};

	/// <summary>
	/// Same five-by-three-by-16 shape as Stars; the fifth world is all zeros.
	/// </summary>
	public int[][][] PerfectDataWorld = new int[][][]{new int[][] {new int[] {6, 6, 4, 6, 6, 9, 6, 10, 6, 6, 6, 5, 6, 2, 6, 6},
															 new int[] 	{8, 8, 5, 8, 8, 12, 8, 14, 8, 8, 8, 6, 8, 3, 8, 8},
															 new int[] 	{10, 10, 6, 10, 10, 15, 10, 18, 10, 10, 10, 8, 10, 4, 10, 10}},	
												
												new int[][] {new int[] {9, 6, 8, 5, 4, 6, 2, 6, 9, 6, 4, 4, 6, 6, 6, 6},
															 new int[] 	{13, 8, 11, 6, 5, 8, 3, 8, 13, 8, 5, 5, 8, 8, 8, 8},
															 new int[] 	{16, 10, 13, 8, 6, 10, 4, 10, 16, 10, 6, 6, 10, 10, 10, 10}},			
																	
												new int[][] {new int[] {9, 1, 4, 6, 7, 9, 6, 9, 1, 4, 9, 6, 4, 9, 4, 4},
															 new int[]	{12, 2, 5, 7, 9, 13, 8, 12, 2, 5, 12, 8, 5, 12, 5, 5},
											 				 new int[]	{15, 3, 6, 9, 12, 16, 10, 15, 3, 6, 15, 10, 6, 15, 6, 6}},			
											
												new int[][] {new int[] {6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 4, 6, 6, 6, 5}, 
															 new int[] 	{8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 5, 8, 8, 8, 6},
															 new int[] 	{10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 6, 10, 10, 10, 8}},
																		 
												new int[][] {new int[16], new int[16], new int[16]
													}};
													
	// Use this for initialization
	void Start () {
		// Reads the saved total, which is 0 when nothing was saved, so a value is available before
		// any RefreshScore.
		TotalStar = PlayerPrefs.GetInt("TotalStar");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Recomputes the total from scratch over all 240 entries; for example, 3 in each of the 16
	/// levels of one row gives 48.
	/// </summary>
	public void RefreshScore(){
		TotalStar = 0;
		foreach (int[][] World in Stars)
		{
			foreach(int[] level in World)
			{
				foreach (int result in level)
				{
					TotalStar += result;
				}
			}
		}
		// ExternalCall invokes the named JavaScript function in the hosting web page with the stat
		// name and value; the total is then saved so Start can reload it.
		Application.ExternalCall("kongregate.stats.submit", "TotalStar", TotalStar);
		PlayerPrefs.SetInt("TotalStar", TotalStar);
		PlayerPrefs.Save();
	}
}
