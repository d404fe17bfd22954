/*
 * Runs the game loop: each level lays out a column of spinning pieces, and Update sends a click on
 * a collider with an Octagon component to NextLevel and a click on any other collider to GameOver.
 * SpawnLevel first clears curpieces, then builds from leveldat while level is inside it and
 * randomly after that. UpdateScore shows level times ten beside the stored high score.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game : MonoBehaviour 
{
	public GameObject[] pieces;
	public List<GameObject> curpieces;
	public int level;
	/// <summary>
	/// Each row holds pairs of piece id and speed: the id minus 3 indexes pieces, and the speed
	/// divided by 10 becomes RPS.
	/// </summary>
	public int[][] leveldat = new int[][] { new int[]{8, 0}, new int[]{3, 0, 8, 0}, new int[]{7, 0, 8, 0, 4, 0, 9, 0}, new int[]{7, 1, 8, 2},
						new int[]{3,1,8,2,9,3}, new int[]{10,4,9,5,6,5,8,4}, new int[]{8,6,4,6,7,6,3,6} };
	/// <summary>
	/// Pieces are spaced evenly along y from left to right, so four pieces sit at 11, 3.67, -3.67
	/// and -11.
	/// </summary>
	public float left = 11.0f;
	public float right = -11.0f;
	public GameObject deadtext;
	public TextMesh highscoretxt;
	public TextMesh scoretxt;
	bool dead;


	// Use this for initialization
	void Awake() 
	{
		foreach(GameObject piece in pieces)
		{
			piece.active = false;
		}
		curpieces = new List<GameObject>();
		UpdateScore();
		SpawnLevel();
	}

	void SpawnLevel()
	{
		for(int i = curpieces.Count-1; i >= 0; i--)
		{
			DestroyImmediate(curpieces[i]);
		}
		curpieces = new List<GameObject>();
		if(level < leveldat.Length)
		{
			int len = leveldat[level].Length/2;
			// Shuffles the pairs in place, keeping each id with its speed, and the new order stays
			// in leveldat.
			while(len > 1)
			{
				int index = Random.Range(0, len);
				len--;
				int temp1 = leveldat[level][len*2];
				int temp2 = leveldat[level][len*2 + 1];
				leveldat[level][len*2] = leveldat[level][index*2];
				leveldat[level][len*2+1] = leveldat[level][index*2+1];
				leveldat[level][index*2] = temp1;
				leveldat[level][index*2+1] = temp2;
			}

			for(int i = 0; i < leveldat[level].Length/2; i++)
			{
				float pos;
				// A lone piece is centred, because the spacing formula would divide by zero.
				if(leveldat[level].Length/2 == 1)
				{
					pos = 0;
				}
				else
				{
					pos = left + (i * ((right - left) / (leveldat[level].Length/2 - 1)));
				}
				int value = leveldat[level][i*2] - 3;
				GameObject cur = Instantiate(pieces[value], new Vector3(0, pos, 0), Quaternion.identity);
				cur.transform.parent = transform;
				cur.transform.rotation *= Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), Vector3.forward);
				cur.GetComponent<Rotate>().RPS = leveldat[level][i*2+1] / 10.0f;
				curpieces.Add(cur);
			}
		}
		else
		{
			// The upper bound is exclusive, so at level 7 num is 3 or 4, and from level 13 on it
			// is 3 to 6.
			int num = Random.Range(3, Mathf.Min(5 + (level - leveldat.Length) / 3, 7));
			int odd = Random.Range(0, num);
			for(int i = 0; i < num; i++)
			{
				// Values from 5 upward shift by one, so only the odd slot uses pieces[5].
				int value = Random.Range(0, pieces.Length-1);
				if(value >= 5)
				{
					value += 1;
				}
				if(odd == i)
				{
					value = 5;
				}
				// At level 7 rot is 2 to 6, giving an RPS of 0.2 to 0.6.
				int rot = Random.Range(2, 7 + (level - leveldat.Length));
				float pos = left + i * ((right - left) / (num - 1));
				GameObject cur = Instantiate(pieces[value], new Vector3(0, pos, 0), Quaternion.identity);
				cur.transform.parent = transform;
				cur.transform.rotation *= Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), Vector3.forward);
				cur.GetComponent<Rotate>().RPS = rot / 10.0f;
				curpieces.Add(cur);
			}
		}
	}

	void GameOver()
	{
		for(int i = curpieces.Count-1; i >= 0; i--)
		{
			DestroyImmediate(curpieces[i]);
		}
		curpieces = new List<GameObject>();
		if(PlayerPrefs.GetInt("highscore") < level)
		{
			PlayerPrefs.SetInt("highscore", level);
		}
		UpdateScore();
		deadtext.active = true;
		dead = true;
	}

	void NextLevel()
	{
		deadtext.active = false;
		level++;
		UpdateScore();

		SpawnLevel();
	}

	public void UpdateScore()
	{
		int highscore = 10*PlayerPrefs.GetInt("highscore", 0);
		highscoretxt.text = "high : " + highscore;
		scoretxt.text = (level*10).ToString();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		if(dead)
		{
			if(Input.GetMouseButtonDown(0))
			{
				// After death, a click restarts from level 0.
				dead = false;
				deadtext.active = false;
				level = 0;
				UpdateScore();
				SpawnLevel();
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray touch = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				// A click that hits no collider is ignored.
				if(Physics.Raycast(touch, out hit))
				{
					if(hit.collider.GetComponent<Octagon>() == null)
					{
						GameOver();
					}
					else
					{
						NextLevel();
					}
				}
			}
		}
	}
}
