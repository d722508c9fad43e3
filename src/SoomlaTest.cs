using Soomla.Store;

namespace Soomla {

	/// <summary>
	/// The game's goods: [0] removes the ads (sms_unlock_remove_ads), [1] unlocks the hard levels
	/// (LEVEL_HARD_LOCKED).
	/// </summary>
	public class SoomlaTest {
		public static VirtualGood[] goods = {
			new VirtualGood { ItemId = "remove_ads" },
			new VirtualGood { ItemId = "unlock_hard_levels" }
		};
	}
}
