/*
 * Subclass of LORVEVIK_ButtonBase whose hover, leave and click-up overrides all do nothing.
 */
using UnityEngine;

public class LORVEVIK_Button : LORVEVIK_ButtonBase
{

	public override void onHover()
	{
	
	}
	
	public override void onLeave()
	{

	}
	
	public override void onClickup ()
	{
	}

}
