/*
 * Declares localization enums plus a struct that pairs a term's text and language codes with a
 * results array.
 */
using UnityEngine;

namespace I2.Loc
{
	public enum eSpreadsheetUpdateMode { None, Replace, Merge, AddNewTerms }

	/// <summary>
	/// All equals 255, which sets every bit of the byte, so it includes both Normal (1) and Touch
	/// (2).
	/// </summary>
	public enum TranslationFlag : byte { AutoTranslated_Normal=1, AutoTranslated_Touch=2, AutoTranslated_All = 255 }

	public enum eTransTag_Plural { Any, Zero, One, Many }
	public enum eTransTag_Input  { Any, PC, Touch }

	public enum eLanguageDataFlags { DISABLED = 0x1 }

	public enum eTermType { Text, Font, Texture, AudioClip, GameObject, Sprite, Material, Object }

	public struct TranslationRequest
	{
		public string Term;
		public string Text;

		public string LanguageCode;
		public string[] TargetLanguagesCode;

		public string[] Results;
	}
}
