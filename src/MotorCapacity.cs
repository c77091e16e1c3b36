/// <summary>
/// A motorcycle's capacity: none, a shield or a sprint.
/// </summary>
public enum MotorCapacity
{
	kNone,
	kShield,
	kSprint,
}
