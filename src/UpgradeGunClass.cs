/// <summary>
/// A gun's stats at its start level and at each of its three upgrades.
/// </summary>
[System.Serializable]
public class UpgradeGunClass {
	public UpgradeDetails scr_Start;
	public UpgradeDetails scr_Upgrade1;
	public UpgradeDetails scr_Upgrade2;
	public UpgradeDetails scr_Upgrade3;
}
