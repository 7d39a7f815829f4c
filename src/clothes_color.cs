/// <summary>
/// Enumerates four clothing colors, with yellow as default value 0.
/// </summary>
public enum clothes_color {
	yellow = 0,
	blue = 1,
	red = 2,
	pink = 3
}
