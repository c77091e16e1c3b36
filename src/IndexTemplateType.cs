/// <summary>
/// Two index template kinds, Boss1Template and Boss2Template.
/// </summary>
public enum IndexTemplateType
{
	Boss1Template,
	Boss2Template,
}
