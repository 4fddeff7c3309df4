/// <summary>
/// Pairs an enemy type with an integer weight.
/// </summary>
internal struct EnemyChanceStruct
{
    public int chance;
    public Game.EnemyType enemy;

}
