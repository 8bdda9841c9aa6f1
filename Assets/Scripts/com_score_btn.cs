/// <summary>
/// Buttons of the score screen: back to the title, or restart the level.
/// </summary>
public class com_score_btn : LORVEVIK_Button {
	public enum ComScoreBtnType {
		type_return,
		type_restar,
	}
	public string image;
	public ComScoreBtnType btntype;
	// Use this for initialization
	void Start () {
		RegisterEvent(image,2);
	}

	public override void onClickup ()
	{
		com_sound.common_PlaySound("U_073",true);
		if (btntype == ComScoreBtnType.type_return) {
			com_pause_btn.ReturnTitle ();
		} else {
			com_pause_btn.RestartLevel ();
		}
	}
}
