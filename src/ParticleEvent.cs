/// <summary>
/// Three particle event kinds, with None as the default zero value.
/// </summary>
public enum ParticleEvent {
	None,
	Attack,
	UI,
}
