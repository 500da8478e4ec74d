/*
 * Five components that, in Start, give the GUIText on their own game object the matching font from
 * FontManager.instance; objects without a GUIText are left alone. They need FontManager's Awake to
 * have already set instance.
 */
using UnityEngine;

public class FontType1 : MonoBehaviour
{
	void Start()
	{
		if (guiText != null)
		{
			guiText.font = FontManager.instance.FontType1();
		}
	}
	void Update () {}
}

public class FontType2 : MonoBehaviour
{
	void Start()
	{
		if (guiText != null)
		{
			guiText.font = FontManager.instance.FontType2();
		}
	}
	void Update () {}
}

public class FontType3 : MonoBehaviour
{
	void Start()
	{
		if (guiText != null)
		{
			guiText.font = FontManager.instance.FontType3();
		}
	}
	void Update () {}
}

public class FontType4 : MonoBehaviour
{
	void Start()
	{
		if (guiText != null)
		{
			guiText.font = FontManager.instance.FontType4();
		}
	}
	void Update () {}
}

public class FontType5 : MonoBehaviour
{
	void Start()
	{
		if (guiText != null)
		{
			guiText.font = FontManager.instance.FontType5();
		}
	}
	void Update () {}
}
