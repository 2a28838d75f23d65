/// <summary>
/// Numbers the languages from 1, so no member has the value 0.
/// </summary>
public enum Languages
{
		English = 1,
		Turkish = 2,
		German = 3,
		French = 4,
		Russian = 5,
		Japanese = 6,
		Arabic = 7,
		Korean = 8,
		Chinese = 9,
		Malay = 10,
		Spanish = 11,
		Indian = 12,
		Indonesian = 13,
}
