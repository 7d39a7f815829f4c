/// <summary>
/// Enumerates five hair colors, with yellow as default value 0.
/// </summary>
public enum hair_color {
	yellow = 0,
	blue = 1,
	red = 2,
	green = 3,
	brown = 4
}
