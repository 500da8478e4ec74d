/*
 * Draws a single-line name entry box on each GUI pass, sized and centred from fractions of the
 * screen, and keeps its text in nameString with line breaks removed and its length capped at
 * nameLimit. Start publishes the instance statically and scales the font, and any left click hides
 * textGO's renderer.
 */
using UnityEngine;

public class Add_Name : MonoBehaviour {
	public static Add_Name instance;
	[SerializeField]
	private GameObject textGO;
	
	public string nameString = string.Empty;
	[SerializeField] private int nameLimit = 30;
	[SerializeField] private float width = 0.5f;
	[SerializeField] private float height = 0.5f;
	[SerializeField] private float positionX = 0.5f;
	[SerializeField] private float positionY = 0.5f;
	[SerializeField] private float fontSize = 0.04f;
	
	[SerializeField] private GUIStyle keyboardStyle = null;
	
	private Rect rect;
	
	/// <summary>
	/// Clamps each fraction to 0..1, then converts it to pixels; on an 800x600 screen, width 0.5
	/// and positionX 0.5 give a 400-pixel-wide box centred at x 400.
	/// </summary>
	private void CreateTextFieldBackGround()
	{
		if(width < 0)
		{
			width = 0.0f;
		}
		else if(width > 1)
		{
			width = 1.0f;
		}
		if (height < 0)
		{
			height = 0;
		}
		else if (height > 1)
		{
			height = 1;
		}
		if (positionX < 0)
		{
			positionX = 0;
		}
		else if (positionX > 1)
		{
			positionX = 1;
		}
		if (positionY < 0)
		{
			positionY = 0.0f;
		}
		else if (positionY > 1)
		{
			positionY = 1.0f;
		}
		
		int pixelSizeX = (int)(Screen.width * width);
		int pixelSizeY = (int)(Screen.height * height);
		int pixelCenterX = (int)(Screen.width * positionX);
		int pixelCenterY = (int)(Screen.height * positionY);
		
		rect = new Rect(0.0f, 0.0f, pixelSizeX, pixelSizeY);
		rect.center = new Vector2(pixelCenterX, pixelCenterY);
	}
	
	private void Start()
	{
		instance = this;
		SetFont();
		OpenKeyBoards();
	}
	
	private void Update()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			textGO.renderer.enabled = false;
		}
	}
	
	private void SetFont()
	{
		// Font size follows screen height: 600 * 0.04 rounds to 24.
		keyboardStyle.fontSize = Mathf.RoundToInt(Screen.height * fontSize);
	}
	
	
	
	private void OpenKeyBoards()
	{
		
	}
	private void OnGUI()
	{
		GUI.skin.settings.cursorColor = Color.black;
		GUI.skin.settings.cursorFlashSpeed = 0.5f;

		try
		{
			CreateTextFieldBackGround();
			nameString =
				GUI.TextField(rect, nameString, nameLimit, keyboardStyle)
					.Replace("\n", string.Empty)
							.Replace("\r", string.Empty); 
						
		}catch(System.Exception e1)
		{
			// Any exception from building or drawing the field is logged instead of breaking the
			// GUI pass.
			if(e1 != null)
			{
				Debug.Log("ERROR2:"+e1.Message);
			}
		}
	}
}
