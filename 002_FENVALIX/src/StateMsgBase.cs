
/// <summary>
/// Abstract view base; Open and Close do nothing unless overridden.
/// </summary>
public abstract class StateMsgBase : UIViewBase
{
    public System.Action OpenComplete;

	protected StateMsgBase()
	{
	}

	public virtual void Open()
	{
	}

	public virtual void Close()
	{
	}

}
