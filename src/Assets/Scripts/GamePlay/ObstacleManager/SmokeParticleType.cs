/// <summary>
/// Smoke kinds for ObstacleBehavior.smokeType; the raft scene uses Pillar for pillars and Classic
/// for other obstacles.
/// </summary>
public enum SmokeParticleType
{
	Classic, Pillar, Ark
}
