/// <summary>
/// 効果音・BGM（値はAudioManagerのAudioSourceリストの番号）
/// </summary>
public enum Audio
{
	/// <summary>
	/// Values count from 0 here, and inserting a member shifts all later ones.
	/// </summary>
	SeAllButton,
	se_page,
	se_esa,
	se_taberu,
	se_hoeru,
	se_naderu,
	se_new_egg,
	se_new_fish_food,
	se_new_iem_use,
	se_shear1,
}
