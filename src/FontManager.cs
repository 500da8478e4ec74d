/*
 * Keeps one FontManager alive across scene loads and hands out five fonts from the fonts array,
 * each picked once and then cached. The array holds pairs: FontTypeN reads index 2N-2 for low res
 * and 2N-1 for high res, so FontType3 reads fonts[4] or fonts[5]. isHighRes always returns false,
 * so only the even indices are read.
 */
using UnityEngine;

public class FontManager : MonoBehaviour
{
	public Font[] fonts;

	public static FontManager instance;

	void Awake()
	{
		// The static flag lets only the first copy become instance; any copy created later, such
		// as by reloading the scene, destroys itself.
		if (isFirst != true)
		{
			isFirst = true;
			instance = this;

			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}

	}

	bool isHighRes()
	{
		return false;
	}

	private Font fontType1;
	private Font fontType2;
	private Font fontType3;
	private Font fontType4;
	private Font fontType5;

	public Font FontType1()
	{
		// Null means not chosen yet; once set, the font stays even if the array changes.
		if (fontType1 == null)
		{
			if (isHighRes())
			{
				fontType1 = fonts[1];	// high res
			}
			else
			{
				fontType1 = fonts[0];	// low res
			}
		}
		return fontType1;
	}

	public Font FontType2()
	{
		if (fontType2 == null)
		{
			if (isHighRes())
			{
				fontType2 = fonts[3];	// high res
			}
			else
			{
				fontType2 = fonts[2];	// low res
			}
		}
		return fontType2;
	}

	public Font FontType3()
	{
		if (fontType3 == null)
		{
			if (isHighRes())
			{
				fontType3 = fonts[5];	// high res
			}
			else
			{
				fontType3 = fonts[4];	// low res
			}
		}
		return fontType3;
	}

	public Font FontType4()
	{
		if (fontType4 == null)
		{
			if (isHighRes())
			{
				fontType4 = fonts[7];	// high res
			}
			else
			{
				fontType4 = fonts[6];	// low res
			}
		}
		return fontType4;
	}

	public Font FontType5()
	{
		if (fontType5 == null)
		{
			if (isHighRes())
			{
				fontType5 = fonts[9];	// high res
			}
			else
			{
				fontType5 = fonts[8];	// low res
			}
		}
		return fontType5;
	}

	void Start ()
	{

	}
	
	void Update ()
	{
	
	}

	static bool isFirst = false;		// first time FontManager constructed
}
