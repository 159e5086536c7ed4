/// <summary>
/// Rival 2's waypoint tracking, which CircuitLaw reads by this type.
/// </summary>
public class AICarScriptRivalGL2 : CarControlScript {
}
