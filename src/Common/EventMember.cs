/* An event of a referenced assembly's type: its name, the declaring type, and the type of its handler (a delegate) with that type's type arguments. */
internal sealed class EventMember
{
	public EventMember(string name, string declaringTypeFullName, string handlerTypeName, string handlerTypeArguments)
	{
		Name = name;
		DeclaringTypeFullName = declaringTypeFullName;
		HandlerTypeName = handlerTypeName;
		HandlerTypeArguments = handlerTypeArguments;
	}

	public string Name { get; }

	public string DeclaringTypeFullName { get; }

	public string HandlerTypeName { get; }

	public string HandlerTypeArguments { get; }
}
