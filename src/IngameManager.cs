/*
 * Runs the in-game HUD: ammo counters with icons, a health bar, a pause button and a two-state
 * camera toggle. Other code pushes values in through the public Update methods, and each counter
 * turns red at 30 percent of the largest count it has seen. OnDisable hides everything and stashes
 * the counter texts, and OnEnable restores what is enabled and still shown.
 */
using UnityEngine;

public class IngameManager : MonoBehaviour {

	UIButton btnPause;
	UIButton icoMG ;
	UIButton icoRocket ;
	UIButton icoGrenade ;
	UIStateButton btnCamera;
	UIProgressBar healthBar ;
	
	public UIToolkit mainMenuToolkit;
	public UIToolkit kitchenSinkToolkit;
	public UIToolkit textToolkit;
	
	public GameObject playerSpawnSpot;
	
	public GameObject goUIInGame;
	public GameObject goUIGamePause;
	
	private UITextInstance 	txtMachineGun ;
	private UITextInstance 	txtRocket ;
	private UITextInstance 	txtGrenade ;

	/// <summary>
	/// Largest count passed to each Update method so far; they start at 0 and only grow, so the
	/// first value seen becomes the full-ammo reference.
	/// </summary>
	private int maxMachineGunCount ;
	private int maxRocketCount ;		
	private int maxGrenadeCount ;
	private UIText 	text;
	
	public bool EnableGrenade = false;
	public bool EnableMachineGun = true;
	public bool EnableRocket = true;
	
	/// <summary>
	/// Counter texts captured by OnDisable and written back by OnEnable.
	/// </summary>
	private string savedMachineGunText=string.Empty,savedRocketText=string.Empty,savedGrenadeText=string.Empty;
	
	void Start () {
		drawGUI();
	}

	void OnEnable()
	{
		if(btnPause != null)
			btnPause.hidden = false;
		if(btnCamera != null)
			btnCamera.hidden = false;
		if(healthBar != null)
			healthBar.hidden = false;
		// OnEnable runs before Start on the first activation, so every element may still be null
		// here.
		if(txtMachineGun == null || txtRocket == null || txtGrenade == null)
			return;
		// An icon and its count come back only if the weapon is enabled and its text is not null;
		// a counter whose text is null stays hidden.
		if(icoMG != null && txtMachineGun.text != null && EnableMachineGun)
			icoMG.hidden = false;
		if(icoRocket != null && txtRocket.text != null && EnableRocket)
			icoRocket.hidden = false;
		if(icoGrenade != null && txtGrenade.text != null  && EnableGrenade)
			icoGrenade.hidden = false;
		if(txtMachineGun.text != null && EnableMachineGun)
			txtMachineGun.text = savedMachineGunText;
		if(txtRocket.text != null  && EnableRocket)
			txtRocket.text = savedRocketText;
		if(txtGrenade.text != null  && EnableGrenade)
			txtGrenade.text = savedGrenadeText;
	}
	
	void OnDisable()
	{
		if(btnPause != null)
			btnPause.hidden = true;
		if(btnCamera != null)
			btnCamera.hidden = true;
		if(healthBar != null)
			healthBar.hidden = true;
		if(icoMG != null)
			icoMG.hidden = true;
		if(icoRocket != null)
			icoRocket.hidden = true;
		if(icoGrenade != null)
			icoGrenade.hidden = true;
		// Icons are hidden before this return, so they disappear even if the text instances do not
		// exist yet.
		if(txtMachineGun == null || txtRocket == null || txtGrenade == null)
			return;
		// Blanking the text hides the number; a null text is left as it is and saved as null,
		// which OnEnable then skips.
		savedMachineGunText = txtMachineGun.text;
		if(savedMachineGunText != null)
			txtMachineGun.text = string.Empty;
		savedRocketText = txtRocket.text;
		if(savedRocketText != null)
			txtRocket.text = string.Empty;
		savedGrenadeText = txtGrenade.text;
		if(savedGrenadeText!=null)
			txtGrenade.text = string.Empty;
			
	}
	
	void drawGUI()
	{
		
		text = new UIText(textToolkit, "prototype", "prototype.png");
		txtGrenade = text.addTextInstance( "0" , UIRelative.xPercentFrom(UIxAnchor.Left, 0.45f) , UIRelative.yPercentFrom(UIyAnchor.Top, 0.01f) , 0.5f );
		icoGrenade = UIButton.create(mainMenuToolkit , "icoGrenade.png" , "icoGrenade.png" , 0 , 0);
		icoGrenade.positionFromTopLeft(0.01f,0.4f);
		// Grenades share the rocket counter's place, so they show only when enabled.
		txtGrenade.hidden = !EnableGrenade;
		icoGrenade.hidden = !EnableGrenade;
		
		txtMachineGun = text.addTextInstance( "0" , UIRelative.xPercentFrom(UIxAnchor.Left, 0.25f) , UIRelative.yPercentFrom(UIyAnchor.Top, 0.01f) , 0.5f );
		icoMG = UIButton.create(mainMenuToolkit , "icoMachineGun.png" , "icoMachineGun.png" , 0 , 0);
		icoMG.positionFromTopLeft(0.01f,0.2f);
		
		txtRocket = text.addTextInstance( "0" , UIRelative.xPercentFrom(UIxAnchor.Left, 0.45f) , UIRelative.yPercentFrom(UIyAnchor.Top, 0.01f) , 0.5f );
		icoRocket = UIButton.create(mainMenuToolkit , "icoRocket.png" , "icoRocket.png" , 0 , 0);
		icoRocket.positionFromTopLeft(0.01f,0.4f);
		
		btnPause = UIButton.create(mainMenuToolkit , "btnPause.png" , "btnPause.png" , 0 , 0);
		btnPause.positionFromTopRight(0.01f , 0.01f);
		btnPause.onTouchUpInside += onButtonTouched;
		
		// Both states use the same image; only the state index reported to onStateChange differs.
		string[] btnCameraStates = new string[]{ "btnCamera.png", "btnCamera.png" };
		btnCamera = UIStateButton.create(mainMenuToolkit  , btnCameraStates , btnCameraStates , 0 , 0);
		btnCamera.positionFromTopLeft(0.01f , 0.01f);
		btnCamera.onStateChange += onStateChange;
		
		healthBar = UIProgressBar.create(mainMenuToolkit , "ProgressBar.png" , "ProgressBarBorder.png" , 0 , 0 , 0 , 0 , true);
		healthBar.positionFromTopLeft(0.01f , 0.5f);	
		healthBar.resizeTextureOnChange = true;
		healthBar.value = 1f;
	}
	
	/// <summary>
	/// Guarded because it may be called before Start has built the bar.
	/// </summary>
	public void UpdateHealthBar(float val)
	{
		if(healthBar != null)
			healthBar.value = val;
	}

	/// <summary>
	/// A null text marks a counter no longer shown: the number is not rewritten and the color check
	/// is skipped. Example: with a highest count of 7, a call with 2 gives 2/7 ≈ 0.29, at most 0.3,
	/// so the text turns red; 3 gives ≈ 0.43.
	/// </summary>
	public void UpdateRocketCount(int val)
	{
		string shownText= txtRocket.text;
		if(shownText != null)
			txtRocket.text = val.ToString();
			
		if(maxRocketCount < val)
			maxRocketCount = val;
		
		if(maxRocketCount != 0 && shownText != null)
		{
			float ammoRate = (float)val/ maxRocketCount;
			if(ammoRate <= 0.3f)	
			{
				txtRocket.setColorForAllLetters(Color.red);
			}
		}
		
		// A negative count removes the counter and its icon from view.
		if(val <0)
		{
			txtRocket.clear();
			icoRocket.hidden = true;
		}
	}
	
	public void UpdateGrenadeCount(int val)
	{
		string shownText= txtGrenade.text;
		if(shownText != null)
			txtGrenade.text = val.ToString();
			
		if(maxGrenadeCount < val)
			maxGrenadeCount = val;
		
		if(maxGrenadeCount != 0 && shownText != null)
		{
			float ammoRate = (float)val/ maxGrenadeCount;
			if(ammoRate <= 0.3f)	
			{
				txtGrenade.setColorForAllLetters(Color.red);
			}
		}
		if(val <0)
		{
			txtGrenade.clear();
			icoGrenade.hidden = true;
		}	
	}

	/// <summary>
	/// With a highest count of 1000, the text turns red at 300 rounds or fewer.
	/// </summary>
	public void UpdateMachineGunCount(int val)
	{
		string shownText= txtMachineGun.text;
		if(shownText != null)
			txtMachineGun.text = val.ToString();
		
		if(maxMachineGunCount < val)
			maxMachineGunCount = val;
		
		if(maxMachineGunCount != 0 && shownText != null)
		{
			float ammoRate = (float)val/ maxMachineGunCount;
			if(ammoRate <= 0.3f)	
			{
				txtMachineGun.setColorForAllLetters(Color.red);
			}
		}
		
		if(val <0)
		{
			txtMachineGun.clear();
			icoMG.hidden = true;
		}
	}

	void onButtonTouched (UIButton sender)
	{
		if(sender == btnPause)
		{
			// Pauses the game, shows the pause UI and deactivates this HUD, which runs OnDisable.
			SendMessageUpwards("GamePause_Event",true);
			goUIGamePause.SetActiveRecursively(true);	
			goUIInGame.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// State 1 switches to the cockpit camera and any other state to the chase camera; these
	/// messages may go unanswered.
	/// </summary>
	void onStateChange( UIStateButton sender, int state )
	{
		if( state == 1 )
		{
			playerSpawnSpot.BroadcastMessage( "EnableCockpitCamera" , 0 , SendMessageOptions.DontRequireReceiver );
			playerSpawnSpot.BroadcastMessage( "DisableChaseCamera" , 0 , SendMessageOptions.DontRequireReceiver );
			
		}
		else
		{
			playerSpawnSpot.BroadcastMessage( "DisableCockpitCamera" , 0 , SendMessageOptions.DontRequireReceiver );
			playerSpawnSpot.BroadcastMessage( "EnableChaseCamera" , 0 , SendMessageOptions.DontRequireReceiver );
		}
	}
}
