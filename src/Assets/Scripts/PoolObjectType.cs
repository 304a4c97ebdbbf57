/// <summary>
/// Objects the river pools hold; None, Ark and Bonus get no prefab list, and Lotus is stored as
/// flowerLotus.
/// </summary>
public enum PoolObjectType
{
	None, LittleRock, MediumRock, BigRock, Diamond, Coin, Trunk, RotatingTrunk, Magnet, Ramp, Invincibility, Ark, BonusArk,
	Shark, DangerSign, SpeedUp, SlowDown, Vortex, Mine, Pillar, Barrel, MovingTrunk, ArrivalLine, BeginDetector, Lotus,
	Bamboo, Bonus
}
