/// <summary>
/// The game's languages; their order is the order of PopupOptions.Languages and of the stored int.
/// </summary>
public enum Language
{
	fr,
	en,
	ru,
	de,
	es
}
