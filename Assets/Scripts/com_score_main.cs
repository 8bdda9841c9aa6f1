/*
 * Shows the end-of-round score panel: Start lays out the panel parts and sizes a black backdrop to
 * the screen, then all child sprites fade in over 0.5 seconds with a cubic ease while the
 * backdrop's alpha rises by 0.5. The values stored by setNumber are read only in Start, where they
 * pick the rating word, build the digit sprites and begin the star chain. Stars fly in one at a
 * time, each OverStarOne call advancing star_ptr and starting the next until the count is reached.
 * Timed Invokes switch the touch state to pausing after 0.8 s and pause the game after 2.5 s.
 */
using UnityEngine;

public class com_score_main : MonoBehaviour
{
	private GameObject scoreMain;
	public GameObject scoreBlack;
	public GameObject scoreBg;
	public GameObject scoreWord;
	public GameObject[] scoreNNN;
	public GameObject scoreBtn01;
	public GameObject scoreBtn02;
	public GameObject[] scoreStar;
	public GameObject com_star;
	public GameObject com_star_anim;
	exSprite[] childExsprite;
	float fadeSum;
	float fadeCount;
	bool isfade;
	/// <summary>
	/// srcBlack is not assigned anywhere, so the backdrop fades from alpha 0 up to deltaBlack, 0.5.
	/// </summary>
	float srcBlack;
	/// <summary>
	/// These hold the elapsed and total seconds of the backdrop fade, despite the frame names.
	/// </summary>
	float BlackBeginFrame;
	float BlackEndFrame;
	float deltaBlack = 0.5f;
	bool BlackIsFade;
	exSprite BlackExsprite;
	int howmang_word;
	int howmang_score;
	/// <summary>
	/// Index of the last star to award; the default -1 awards none, because SetStarOne stops once
	/// star_ptr exceeds it.
	/// </summary>
	int howmang_star = -1;
	exSprite[] scoreNum = new exSprite[5];
	public exAtlas text;
	Vector3[] StarBeginPos = new Vector3[3] {
														new Vector3(-680, 290, -6f),
														new Vector3(-560, 500, -6f),
														new Vector3(-222, 480, -6f),
														};
	/// <summary>
	/// Filled in Start with the world positions of the placed star placeholders, which are the
	/// flight targets.
	/// </summary>
	Vector3[] StarEndPos = new Vector3[3] { 
														Vector3.zero,
														Vector3.zero,
														Vector3.zero, 
														};
	string[] word_str = new string[]{"com_score_word_0","com_score_word_1", "com_score_word_2", "com_score_word_3"};
	string[] num_str = new string[]{"com_score_num_0","com_score_num_1","com_score_num_2","com_score_num_3","com_score_num_4","com_score_num_5","com_score_num_6","com_score_num_7","com_score_num_8","com_score_num_9"};
	/// <summary>
	/// Widths of digits 0 to 9, used to place each digit beside the previous one.
	/// </summary>
	int[] num_wd = new int[]{26, 12, 28, 24, 28, 24, 26, 28, 28, 26};
	int star_ptr;

	// Use this for initialization
	void Start()
	{
		scoreMain = this.gameObject;
		scoreNum[0] = scoreNNN[0].GetComponent<exSprite>();
		scoreNum[1] = scoreNNN[1].GetComponent<exSprite>();
		scoreNum[2] = scoreNNN[2].GetComponent<exSprite>();
		scoreNum[3] = scoreNNN[3].GetComponent<exSprite>();
		scoreNum[4] = scoreNNN[4].GetComponent<exSprite>();
		scoreMain.transform.position = new Vector3(0, 0, -5.5f);
		scoreBg.transform.localPosition = new Vector3(0, 0, 0.1f * 0.1f);
		scoreWord.transform.localPosition = new Vector3(0, 110, 0); 
		scoreBlack.transform.localPosition = new Vector3(0, 0, 0.01f * 2);
		scoreBtn01.transform.localPosition = new Vector3(-6, -156, 0);
		scoreBtn02.transform.localPosition = new Vector3(148, -129, 0);
		scoreStar[0].transform.localPosition = new Vector3(-112, -68, 0);
		scoreStar[1].transform.localPosition = new Vector3(-18, -42, 0);
		scoreStar[2].transform.localPosition = new Vector3(84, -42, 0);
		StarEndPos[0] = scoreStar[0].transform.position;
		StarEndPos[1] = scoreStar[1].transform.position;
		StarEndPos[2] = scoreStar[2].transform.position;
		float screen_x;
		float screen_y;
		com_public.getSingleton().getScreen(out screen_x, out screen_y);
		// Backdrop scale is screen size over 80 and 60, plus one, so a 1280x720 screen gives 17 by
		// 13.
		screen_x /= 80.0f;
		screen_y /= 60.0f;
		scoreBlack.transform.localScale = new Vector3(screen_x + 1, screen_y + 1, 1);
		childExsprite = gameObject.GetComponentsInChildren<exSprite>();
		BlackExsprite = scoreBlack.GetComponent<exSprite>();
		InitFadeColor(0.5f);
		InitBlack(0.5f);
		SetStarOne();
		SetScoreWord();
		SetScoreNum();
		Invoke("OnScorePause", 2.5f);
		Invoke("OnKeyUsed", 0.8f);
	}
	// Update is called once per frame
	void Update()
	{
		updateFadeColor();
		updateBlackColor();
	}
	void InitFadeColor(float time = 0.3f)
	{
		foreach (exSprite child in childExsprite)
		{
			Color cc = child.color;
			cc.a = 0;
			child.color = cc;
		}
		isfade = true;
		fadeCount = 0;
		fadeSum = time;
	}
	void updateFadeColor()
	{
		if (false == isfade)
			return;
		fadeCount += Time.deltaTime;
		if (fadeCount >= fadeSum)
		{
			fadeCount = fadeSum;
			isfade = false;
		}
		float tempColor = LORVEVIK_EaseType.CubicEaseOut(fadeCount/ fadeSum);
		foreach (exSprite child in childExsprite)
		{
			Color cc = child.color;
			cc.a = tempColor;
			child.color = cc;
		}
	}
	void InitBlack(float time = 0.3f)
	{
		BlackBeginFrame = 0;
		BlackEndFrame = time;
		BlackIsFade = true;
		Color cc = BlackExsprite.color;
		cc.a = srcBlack;
		BlackExsprite.color = cc;
	}
	void updateBlackColor()
	{
		if (false == BlackIsFade)
			return;
		BlackBeginFrame += Time.deltaTime;
		if (BlackBeginFrame >= BlackEndFrame)
		{
			BlackBeginFrame = BlackEndFrame;
			BlackIsFade = false;
		}
		float delta = LORVEVIK_EaseType.CubicEaseOut(BlackBeginFrame / BlackEndFrame) * deltaBlack;
		Color cc = BlackExsprite.color;
		cc.a = srcBlack + delta;
		BlackExsprite.color = cc;
	}
	public void setNumber(int x, int y, int z)
	{
		// Clamps to valid indexes: x into word_str (0..3), y to -1..2 for three stars, z to five
		// digits; setNumber(5, 7, 123456) stores 3, 2, 99999.
		if (x < 0)
			x = 0;
		else if (x > 3)
			x = 3;

		if (y < -1)
			y = -1;
		else if (y >= 3) // Star是从0开始算的
			y = 3 - 1;

		if (z < 0)
			z = 0;
		else if (z > 99999)
			z = 99999;

		howmang_word = x;
		howmang_star = y;
		howmang_score = z;
	}
	void SetStarOne()
	{
		// Ends the star chain with sound U_070, and does so at once when no star is awarded.
		if (star_ptr > howmang_star)
		{
			com_sound.common_PlaySound("U_070");
			return;
		}
		int ptr = star_ptr;
		GameObject tempStar = UnityEngine.Object.Instantiate(com_star, StarBeginPos[ptr], Camera.main.transform.rotation);
		tempStar.transform.localScale = new Vector3(3.5f, 3.5f, 1);
		com_moveto.InitMoveTo(tempStar, StarEndPos[ptr], 0.42f);
		com_moveto.InitScaleTo(tempStar, Vector3.one, 0.42f);
		// Fires just after the 0.42 s move and scale finish.
		Invoke("OverStarOne", 0.43f);
	}
	void OverStarOne()
	{
		// The post-increment uses the current star, then advances so the recursive SetStarOne
		// handles the next one.
		int ptr = star_ptr++;
		UnityEngine.Object.Destroy(scoreStar[ptr]);
		UnityEngine.Object.Instantiate(com_star_anim, StarEndPos[ptr], this.transform.rotation);
		SetStarOne();
		com_sound.common_PlaySound("U_069");
	}
	void SetScoreWord()
	{
		exSprite temp_sp_word = scoreWord.GetComponent<exSprite>();
		exAtlas temp_at_word = temp_sp_word.atlas;
		temp_sp_word.SetSprite(temp_at_word, temp_at_word.GetIndexByName(word_str[howmang_word]));
	}

	void SetScoreNum()
	{
		int num_sum = -5;

		int score = howmang_score;
		int flag = 0;
		// 高位为零，不显示
		int[] tempN = new int[5];
		tempN[0] = score / 10000;
		tempN[1] = (score % 10000) / 1000;
		tempN[2] = (score % 1000) / 100;
		tempN[3] = (score % 100) / 10;
		tempN[4] = (score % 10);
		
		// Hides leading zeros but stops after four, so a score of 0 still shows one digit.
		for (int i = 0; i < 5; i++)
		{
			if (tempN[i] > 0)
				break;
			scoreNum[i].enabled = false;
			if (++flag >= 5 - 1)
				break;
		}
		// Visible digits are laid out left to right from x = -5, each centred by half its width:
		// score 305 hides two digits and places 3, 0, 5 at x 7, 32, 57.
		for (int i = flag; i < 5; i++)
		{
			int num = tempN[i];
			num_sum += num_wd[num] / 2;
			scoreNum[i].transform.localPosition = new Vector3(num_sum, 38, 0);
			scoreNum[i].SetSprite(text, text.GetIndexByName(num_str[num]));
			num_sum += num_wd[num] / 2;
		}
	}
	void OnScorePause()
	{
		com_public.setGamePause();
	}
	void OnKeyUsed()
	{
		LORVEVIK_TouchUpdate.setGameState(LORVEVIK_GameState.GamePauseing);
	}
}
