/*
 * Keeps an ordered list of color levels that survives scene loads and looks up a named color by
 * level index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ColorManager : Singleton<ColorManager>
{
	List<ColorLevel> _colorLevels = new List<ColorLevel>();

	void Awake()
	{
		GameObject.DontDestroyOnLoad(transform.gameObject);
	}

	public void AddColorLevel(ColorLevel colorLevel)
	{
		_colorLevels.Add (colorLevel);
	}

    public Color GetColorForLevel(int level, string colorName)
	{
        // An out-of-range level clamps to the nearest end: with 3 levels, 5 reads level 2 and -1
        // reads level 0. With no levels the clamp gives -1 and indexing throws.
        if ( level >= _colorLevels.Count )
		{
            level = _colorLevels.Count - 1;
        }
		else if ( level < 0 )
		{
            level = 0;
        }
        return _colorLevels[level].GetColor(colorName);
    }

    public bool HasColorForLevel(int level, string colorName)
	{
        // Same clamping as GetColorForLevel, so both methods agree on which level is checked.
        if ( level >= _colorLevels.Count )
		{
            level = _colorLevels.Count - 1;
        }
		else if ( level < 0 )
		{
            level = 0;
        }
        return _colorLevels[level].HasColor(colorName);
    }
}
