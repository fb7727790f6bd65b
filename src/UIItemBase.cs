/*
 * Base for view wrappers around an existing GameObject. initTransform stores the transform and
 * then runs the UI hooks, the event hooks and doAfterInit in that order, so a subclass's initEvent
 * can use fields set in its initUI.
 */
using UnityEngine;

public class UIItemBase
{
	public GameObject gameObject;
	public Transform transform;

	public UIItemBase()
	{
	}

    public void initTransform(Transform transform)
    {
        this.transform = transform;
        this.gameObject = transform.gameObject;


        autoInitUI();
        initUI();

        autoInitEvent();
        initEvent();

        doAfterInit();
    }

    protected virtual void autoInitUI()
    {

    }

    protected virtual void autoInitEvent()
    {
    }

    protected virtual void initUI()
    {

    }

    protected virtual void initEvent()
    {

    }

    protected virtual void doAfterInit()
    {
    }

    public virtual void updateUI(System.Object data)
    {

    }

   public virtual void SetActive(bool isShow)
    {
        if (this.gameObject != null)
        {
            this.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// Reads gameObject directly, so it needs initTransform to have run first.
    /// </summary>
    public bool isActive
    {
        get
        {
            return gameObject.activeSelf;
        }
    }


}
