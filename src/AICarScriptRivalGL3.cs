/// <summary>
/// Rival 3's waypoint tracking, which CircuitLaw reads by this type.
/// </summary>
public class AICarScriptRivalGL3 : CarControlScript {
}
