/// <summary>
/// Rival 1's waypoint tracking, which CircuitLaw reads by this type.
/// </summary>
public class AICarScriptRivalGL1 : CarControlScript {
}
