/// <summary>
/// One upgrade level: rounds per reload, damage and range.
/// </summary>
[System.Serializable]
public class UpgradeDetails {
	public int i_Ammo;
	public int i_Damage;
	public int i_Range;
}
