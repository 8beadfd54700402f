// What a ColliderEvent reports
public enum ColliderEventType
{
	TriggerEnter,
	TriggerExit,
	CollisionEnter,
	CollisionExit,
}
