/*
 * Holds the game's shared UI and pause logic. A lazily made singleton keeps the pause flag, the
 * saved time scale, the screen size and the callback targets. Static getters build the shared
 * atlas, pause button, pause panel, score panel and star effect once, then reuse them. Pausing and
 * resuming swap Time.timeScale and notify registered objects through SendMessage. com_pause uses
 * titleLevel and the title callback to leave a game.
 */
using UnityEngine;

/// <summary>
/// 公共管理类 用于逻辑操作 主要包括界面，分数，Level跳转
/// </summary>
public class com_public{
	#region Singleton
	/// <summary>
	/// This instance is created on the first getSingleton call and never replaced, so the pause
	/// state, callbacks and screen size persist across level loads.
	/// </summary>
	private static com_public pSingleton = null;

	/// <summary>
	/// The game starts unpaused with title level 0. ptime and the screen size come from their field
	/// initialisers, which are 1 and 1024 by 768.
	/// </summary>
	private com_public(){
		whetherfadeout = false;
		titleLevel = 0;
		ispause = false;
	}
	#endregion

 	#region Public PauseUI
	/// <summary>
	/// Builds the shared button if needed, then lets com_pause scale it, place it and show it.
	/// </summary>
	public static void InitStancePause(){
		GameObject instan = com_public.getCommonPauseBtn ();
		com_pause p = instan.GetComponent<com_pause> ();
		if (p) {
			p.OnEventEnable ();
		}
	}

	/// <summary>
	/// Stores the size that every layout method reads back through getScreen. The 1024 by 768
	/// default keeps their scale factor at 1.
	/// </summary>
	public static void setGameResolution(float w,float h){
		com_public c = com_public.getSingleton ();
		c.setScreen (w, h);
	}
	//是否启动淡化处理
	private static void setGameFadeFlag(bool b){
		com_public c = com_public.getSingleton ();
		c.whetherfadeout = b;
	}
	//设置返回到主菜单Level
	public static void setGameReturnLevel(int level){
		com_public c = com_public.getSingleton ();
		c.titleLevel = level;
	}

	#endregion
	#region Score Page Score
	/// <summary>
	/// Passes the three numbers to the score panel. It then fades the pause button from its current
	/// alpha to 0 over 0.35 s and sets the touch state to GameNothing.
	/// </summary>
	public static void InitStanceScore(int word,int level,int score){
		GameObject instan = com_public.getCommonScore ();
		com_score_main comscore = instan.GetComponent<com_score_main> ();
		if (comscore) {
			comscore.setNumber (word, level, score);
		}
		GameObject btn = com_public.getCommonPauseBtn ();
		// A button that is inactive is left alone.
		if (btn && btn.activeSelf == true
		    ) {
			com_fadeto.InitFadetoColor (btn, 0.35f,0f,-1f);
		}
		LORVEVIK_TouchUpdate.setGameState (LORVEVIK_GameState.GameNothing);
	}


	#endregion
	
	#region 控制游戏暂停和恢复
	/// <summary>
	/// The guard makes repeated pauses harmless. Without it, a second call would save a scale of 0
	/// into ptime, and resuming could not bring time back.
	/// </summary>
	public static void setGamePause(){
		com_public c = com_public.getSingleton ();
		if (c.ispause)
			return;
		c.ptime = Time.timeScale;
		c.ispause = true;
		Time.timeScale = 0;
		// The callback fires only when both the target and the method name were registered with
		// setPauseFunc. SendMessage calls that method on the target's components.
		if (c.pauseObj != null && c.pausefunc != null) {
			c.pauseObj.SendMessage (c.pausefunc);
		}
	}
	public static void setGameResume(){
		com_public c = com_public.getSingleton ();
		if (c.ispause == false)
			return;
		c.ispause = false;		
		// Restores whatever scale was active before the pause, rather than assuming 1.
		Time.timeScale = c.ptime;
		if (c.resumeObj != null && c.resumefunc != null) {
			c.resumeObj.SendMessage (c.resumefunc);
		}
	}


	public static bool getGameState(){
		com_public c = com_public.getSingleton ();
		return c.ispause;
	}
	public static bool IsPause(){
		com_public c = com_public.getSingleton ();
		return c.ispause;
		
	}

	/// <summary>
	/// Callback targets and method names. Each pair is set together by its set*Func method and used
	/// only when both parts are non-null.
	/// </summary>
	private bool ispause;
	private string pausefunc;
	private string resumefunc;
	private string titlefunc;
	private string restartfunc;

	private GameObject pauseObj;
	private GameObject resumeObj;
	private GameObject titleObj;
	private GameObject restartObj;

	public static void setPauseFunc(GameObject obj, string func){
		com_public c = com_public.getSingleton ();
		c.pauseObj = obj;
		c.pausefunc = func;
	}
	
	public static void setResumeFunc(GameObject obj, string func){
		com_public c = com_public.getSingleton ();
		c.resumeObj = obj;
		c.resumefunc = func;
	}

	public static void setTitleFunc(GameObject obj, string func){
		com_public c = com_public.getSingleton ();
		c.titleObj = obj;
		c.titlefunc = func;
	}

	public static void setRestartFunc(GameObject obj, string func){
		com_public c = com_public.getSingleton ();
		c.restartObj = obj;
		c.restartfunc = func;
	}
	/// <summary>
	/// This is an instance method, so callers go through getSingleton. com_pause calls it right
	/// before loading titleLevel.
	/// </summary>
	public void setReturnTitle(){
		if (titleObj != null && titlefunc != null) {
			titleObj.SendMessage (titlefunc);
		}
	}
	public void setRestartGame(){
		if (restartObj != null && restartfunc != null) {
			restartObj.SendMessage (restartfunc);
		}
	}
	#endregion
	
	public bool whetherfadeout {
		private set;
		get;
	}

	/// <summary>
	/// Holds the build index that com_pause passes to Application.LoadLevel when it returns to the
	/// title.
	/// </summary>
	public int titleLevel {
		private set;
		get;
	}
 
    /// <summary>
    /// Holds the time scale saved at pause. setGameResume reads it only after a pause has stored
    /// it.
    /// </summary>
    private float ptime=1f;
	private float screenWidth=1024;
	private float screenHeight=768;

	public void setScreen(float w,float h){
		screenWidth = w;
		screenHeight = h;
	}

	public void getScreen(out float w,out float h){
		w = screenWidth;
		h = screenHeight;
	}

	public static com_public getSingleton() {
		if (pSingleton == null) {
			pSingleton = new com_public();
		}
		return pSingleton;
	}

	private static GameObject blackinstan;

	/// <summary>
	/// Lazily creates one black sprite object shared by callers. A Unity object destroyed by a
	/// level load compares equal to null, so the next call rebuilds it.
	/// </summary>
	public static GameObject getBlackPrefab(){
		if (blackinstan == null) {
			blackinstan = new GameObject ("com_blacks");
			exSprite exs = blackinstan.AddComponent<exSprite> ();
			exs.SetSprite (com_public.getCommonTexture(),com_public.getCommonTexture ().GetIndexByName ("com_pause_black"), false);

		}
		return blackinstan;
	}
	private static exAtlas common_texture;
	/// <summary>
	/// Loads the CommonAtlas asset from Resources on first use and caches it for every sprite built
	/// here.
	/// </summary>
	public static exAtlas getCommonTexture(){
		if (common_texture == null) {
			common_texture = Resources.Load ("CommonAtlas",typeof(exAtlas)) as exAtlas;
		}
		return common_texture;
	}
	private static GameObject common_PauseBtn;
	private static GameObject common_PauseView;
	private static GameObject common_Score;
	private static GameObject common_starAnim;
	private static exSpriteAnimClip common_StarAnimClip;
	private static GameObject common_StarObj;

	/// <summary>
	/// Builds the button once, with a normal image, a com_pause component holding the pressed
	/// image, and a BoxCollider matching the sprite's size. It stays parked at (-10000, -10000)
	/// until com_pause.OnEventEnable moves it.
	/// </summary>
	private static GameObject getCommonPauseBtn(){
		if (common_PauseBtn == null) {
			exAtlas com_text = com_public.getCommonTexture();
			GameObject commonBtn = new GameObject("commonPauseObj");
			exSprite exs = commonBtn.AddComponent<exSprite>();
			exs.SetSprite(com_text,com_text.GetIndexByName("com_pause_btn_0"), false);
			com_pause pause = commonBtn.AddComponent<com_pause>();
			pause.clickimage = "com_pause_btn_1";
			BoxCollider bc = commonBtn.AddComponent<BoxCollider>();
			bc.center = new Vector3(0,0,0);
			bc.size = new Vector3(exs.width,exs.height,0.2f);
			commonBtn.transform.position = new Vector3(-10000,-10000,00);
			common_PauseBtn = commonBtn;
		}
		return common_PauseBtn;
	}
	/// <summary>
	/// Assembles a parent holding a background sprite and three com_pause_btn children at fixed
	/// local offsets, each with its own image pair and button type. com_pause_main on the parent
	/// later scales and places the whole group.
	/// </summary>
	private static GameObject getCommonPauseView(){
		if (common_PauseView == null) {
			exAtlas com_text = com_public.getCommonTexture();
			GameObject main = new GameObject("common_PauseView");
			GameObject pauseimage = new GameObject("com_main");
			exSprite exe = pauseimage.AddComponent<exSprite>();
			exe.SetSprite(com_text,com_text.GetIndexByName("com_pause_btn_10"), false);
			
			GameObject back = new GameObject("com_return");
			addChildComponent(back,com_text,"com_pause_btn_0","com_pause_btn_1",com_pause_btn.PauseBtnType.ReturnType);
		
			GameObject restart = new GameObject("com_restart");
			addChildComponent(restart,com_text,"com_pause_btn_2","com_pause_btn_3",com_pause_btn.PauseBtnType.ReStartType);
			
			GameObject resume = new GameObject("com_goon");
			addChildComponent(resume,com_text,"com_pause_btn_4","com_pause_btn_5",com_pause_btn.PauseBtnType.GoOnType);
			
			pauseimage.transform.parent = main.transform;
			back.transform.parent = main.transform;
			restart.transform.parent = main.transform;
			resume.transform.parent = main.transform;
			
			back.transform.localPosition = new Vector3(-97,7,0);
			restart.transform.localPosition = new Vector3(-80,-73,0);
			resume.transform.localPosition = new Vector3(4,-88,0);
			
			
			pauseimage.transform.localPosition = new Vector3(0,0,0.01f);
			main.AddComponent<com_pause_main>();
			common_PauseView = main;
		}
		return common_PauseView;
	}
	/// <summary>
	/// Gives one button its normal sprite and a BoxCollider sized to that sprite with depth 0.2. It
	/// also adds a com_pause_btn that keeps the second image and the type.
	/// </summary>
	private static void addChildComponent(GameObject greturn,exAtlas text,string image01,string image02,com_pause_btn.PauseBtnType type){
		exSprite exs1 = greturn.AddComponent<exSprite>();
		exs1.SetSprite(text,text.GetIndexByName(image01), false);
		BoxCollider bc1 = greturn.AddComponent<BoxCollider>();
		bc1.size = new Vector3(exs1.width,exs1.height,0.2f);
		com_pause_btn restCom = greturn.AddComponent<com_pause_btn>();
		restCom.clickIamge = image02;
		restCom.type = type;
	}
	/// <summary>
	/// Builds the panel on first use, then shows it and pauses the game through
	/// com_pause_main.OnEventEnable.
	/// </summary>
	public static void InitPauseView(){
		GameObject instan = com_public.getCommonPauseView ();
		com_pause_main pausemain = instan.GetComponent<com_pause_main> ();
		if (pausemain) {
					pausemain.OnEventEnable ();

		}
	}

	/// <summary>
	/// Builds the panel too if it does not exist yet, then only hides it. Time is not resumed here.
	/// </summary>
	public static void DisablePauseView (){
		GameObject instan = com_public.getCommonPauseView();
		com_pause_main pausemain = instan.GetComponent<com_pause_main>();
		if(pausemain){
					pausemain.OnEventDisable();
		}
	}


	/// <summary>
	/// Creates thirteen sprites under one parent and hands them to com_score_main. They are the
	/// background, a black layer, a word image, five digit slots in scoreNNN, three stars that
	/// start on the same image, and two buttons. The shared atlas, star sprite and star animation
	/// object are passed along as well.
	/// </summary>
	private static  GameObject getCommonScore(){
		if (common_Score == null) {
			GameObject main = new GameObject ("com_score_main");
			GameObject back = addExsprite("com_score_bg");
			GameObject black = addExsprite("com_pause_black");
			GameObject word = addExsprite("com_score_word_0");
			GameObject num01 = addExsprite("com_score_num_1");
			GameObject num02 = addExsprite("com_score_num_2");
			GameObject num03 = addExsprite("com_score_num_3");
			GameObject num04 = addExsprite("com_score_num_4");
			GameObject num05 = addExsprite("com_score_num_5");
			GameObject star01 = addExsprite("com_score_ui_1");
			GameObject star02 = addExsprite("com_score_ui_1");
			GameObject star03 = addExsprite("com_score_ui_1");
			GameObject btn01 = addExsprite("com_score_btn_0");
			GameObject btn02 = addExsprite("com_score_btn_2");

			back.transform.parent = main.transform;
			black.transform.parent = main.transform;
			word.transform.parent = main.transform;
			num01.transform.parent = main.transform;
			num02.transform.parent = main.transform;
			num03.transform.parent = main.transform;
			num04.transform.parent = main.transform;
			num05.transform.parent = main.transform;
			star01.transform.parent = main.transform;
			star02.transform.parent = main.transform;
			star03.transform.parent = main.transform;
			btn01.transform.parent = main.transform;
			btn02.transform.parent = main.transform;

			com_score_main cscore = main.AddComponent<com_score_main>();
			cscore.scoreBg = back;
			cscore.scoreBlack = black;
			cscore.scoreBtn01 = btn01;
			cscore.scoreBtn02 = btn02;
			cscore.scoreWord = word;
			cscore.scoreStar = new GameObject[3];
			cscore.scoreStar[0] = star01;
			cscore.scoreStar[1] = star02;
			cscore.scoreStar[2] = star03;
			cscore.scoreNNN = new GameObject[5];
			cscore.scoreNNN[0]= num01;
			cscore.scoreNNN[1]= num02;
			cscore.scoreNNN[2]= num03;
			cscore.scoreNNN[3]= num04;
			cscore.scoreNNN[4]= num05;
			cscore.text = com_public.getCommonTexture();
			cscore.com_star = com_public.getCommonStarObj();
			cscore.com_star_anim = com_public.getCommonStarAnim();
			addScoreButtonScript(btn01,"com_score_btn_1",com_score_btn.ComScoreBtnType.type_return);
			addScoreButtonScript(btn02,"com_score_btn_3",com_score_btn.ComScoreBtnType.type_restar);
			common_Score = main;
		}
		return common_Score;
	}
	/// <summary>
	/// Each object is named comScore plus its image name, so sprites that share an image, such as
	/// the three stars, also share a name.
	/// </summary>
	private static GameObject addExsprite(string img){
		GameObject back01 = new GameObject("comScore"+img);
		exSprite comback01 = back01.AddComponent<exSprite>();
		comback01.SetSprite(com_public.getCommonTexture(),com_public.getCommonTexture().GetIndexByName(img), false);
		return back01;
	}
	private static void addScoreButtonScript(GameObject btn01,string image,com_score_btn.ComScoreBtnType type){
		com_score_btn scorebtn = btn01.AddComponent<com_score_btn>();
		scorebtn.image = image;
		scorebtn.btntype = type;
		BoxCollider bt01 = btn01.AddComponent<BoxCollider>();
		exSprite exb = btn01.GetComponent<exSprite>();
		// This Vector3 has only x and y, so the collider's depth is 0.
		bt01.size = new Vector3(exb.width,exb.height);
	}

	/// <summary>
	/// Builds one object whose exSpriteAnimation plays the star clip automatically as its default,
	/// parked at (-10000, -10000).
	/// </summary>
	private static GameObject getCommonStarAnim(){
		if (common_starAnim == null) {
			exSpriteAnimClip clip01=com_public.getComonStarAnimClip();
			GameObject starator = new GameObject ("com_Score_StarAnim");
			exSprite stratSprite = starator.AddComponent<exSprite> ();
			exSpriteAnimation anim = starator.AddComponent<exSpriteAnimation> ();
			anim.AddAnimation (clip01);
			anim.defaultAnimation=clip01;
			anim.playAutomatically=true;
			anim.enabled = true;
			starator.transform.position = new Vector3 (-10000,-10000,0);
			common_starAnim=starator;
		}
		return common_starAnim;
	}
	/// <summary>
	/// Creates the star clip in code rather than loading it from an asset. It has six frames,
	/// com_score_effect_5 to com_score_effect_10, each 10/60 s long, which matches the roughly
	/// 1-second length. The speed of 3.3 and the Destroy stop action are kept on the clip.
	/// </summary>
	private static exSpriteAnimClip getComonStarAnimClip(){
		if (common_StarAnimClip == null) {
						exAtlas texture = com_public.getCommonTexture ();
						exSpriteAnimClip animClip = ScriptableObject.CreateInstance<exSpriteAnimClip> ();
						animClip.stopAction = exSpriteAnimClip.StopAction.Destroy;
						animClip.speed = 3.3f;
						animClip.length = 1.0000002f;
				
						animClip.name = "com_star_anim_obj";
						for (int i=0; i< 6; i++) {
								string image = "com_score_effect_" + (5 + i);
								int index = texture.GetIndexByName (image);
								exSpriteAnimClip.FrameInfo firstInfo = new exSpriteAnimClip.FrameInfo ();
								firstInfo.atlas = texture;
								firstInfo.index = index;
								firstInfo.length = 10 / 60.0f;
								animClip.frameInfos.Add (firstInfo);
						}
						common_StarAnimClip=animClip;
				}
		return common_StarAnimClip;
	}
	/// <summary>
	/// Holds a single static star sprite, parked off at (-10000, -10000) like the other shared
	/// objects, which com_score_main receives as com_star.
	/// </summary>
	private static GameObject getCommonStarObj(){
		if (common_StarObj == null) {
						exAtlas com_text = com_public.getCommonTexture ();
						GameObject star = new GameObject ("comon_StarObj");
						exSprite exs = star.AddComponent<exSprite> ();
						exs.SetSprite (com_text, com_text.GetIndexByName ("com_score_effect_4"), false);
			
						star.transform.position = new Vector3 (-10000, -10000, 0);
						common_StarObj=star;
				}
		return common_StarObj;
	}

	/// <summary>
	/// Sets the touch state to GameNothing, the same state that InitStanceScore sets.
	/// </summary>
	public static void setButtonNoUsed(){
		LORVEVIK_TouchUpdate.setGameState (LORVEVIK_GameState.GameNothing);
	}
};
