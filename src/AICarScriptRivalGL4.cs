/// <summary>
/// Rival 4's waypoint tracking, which CircuitLaw reads by this type.
/// </summary>
public class AICarScriptRivalGL4 : CarControlScript {
}
