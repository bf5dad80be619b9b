/*
 * Maps a color name from a sequencer parameter to a Unity Color. Names are matched
 * case-insensitively against ColorList, and anything unknown falls back to transparent.
 */
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public static class ColorPalette
	{
		///고정된 포맷을 정하지 않아 파라미터의 크기가 가변적이고 문자열에 의존되었지만 프로젝트 안의 팔레트 개념이 없고 하드코딩되어있음.
		///색이 추가가 될 경우 코드를 보완해야함.
		public static Color GetColor(string colorName)
		{
			ColorList color;
			Color resultColor = Color.clear;
			try
			{
				// Enum.Parse throws on null, empty or unknown names, and the catch turns each of
				// those into transparent; a numeric string such as "4" parses to red.
				color = (ColorList)System.Enum.Parse(typeof(ColorList), colorName, true);
			}
			catch(System.Exception)
			{
				color = ColorList.transparent;
			}

			switch(color)
			{
				case ColorList.transparent :
					{
						resultColor = Color.clear;
						break;
					}
				case ColorList.black :
					{
						resultColor = Color.black;
						break;
					}
				case ColorList.gray :
					{
						resultColor = Color.gray;
						break;
					}
				case ColorList.white :
					{
						resultColor = Color.white;
						break;
					}
				case ColorList.red :
					{
						// Red, green and blue are muted custom tones built from 0–255 components
						// divided by 255, not Unity's pure primaries; red is about (0.61, 0.29,
						// 0.29).
						resultColor = new Color(155.0f / 255.0f, 74.0f / 255.0f, 74.0f / 255.0f); 
						break;
					}
				case ColorList.green :
					{
						resultColor = new Color(64.0f / 255.0f, 144.0f / 255.0f, 64.0f / 255.0f); 
						break;
					}
				case ColorList.blue :
					{
						resultColor = new Color(57.0f / 255.0f, 77.0f / 255.0f, 133.0f / 255.0f); 
						break;
					}
				case ColorList.cyan :
					{
						resultColor = Color.cyan;
						break;
					}
				case ColorList.magenta :
					{
						resultColor = Color.magenta;
						break;
					}
				case ColorList.yellow :
					{
						resultColor = Color.yellow;
						break;
					}
				// Reached by numeric strings outside 0–9, such as "42", which Enum.Parse accepts
				// as an undefined ColorList value.
				default :
					{
						resultColor = Color.clear;
						break;
					}
			}
			return resultColor;
		}
		public enum ColorList
		{
			transparent = 0,
			black = 1,
			gray = 2,
			white = 3,
			red = 4,
			green = 5,
			blue = 6,
			cyan = 7,
			magenta = 8,
			yellow = 9
		}
	}
}
