/*
 * Enumerates five target scopes, and zero-initialized fields default to Children.
 */
namespace HighlightPlus {
			public enum TargetOptions {
						Children = 0,
						OnlyThisObject = 1,
						RootToChildren = 2,
						LayerInScene = 3,
						LayerInChildren = 4
			}
}
