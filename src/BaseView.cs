/*
 * Base for UI screens: OnEnter shows the view and runs OnBuild only on its first call, so setup
 * done there happens once; OnExit hides the view without destroying it.
 */
using UnityEngine;



public class BaseView : MonoBehaviour
{

    private bool IsBuild = false;

    public virtual void OnBuild()
    {

    }
    public virtual void OnEnter(Callback call = null)
    {
        if (!IsBuild)
        {
            IsBuild = true;
            OnBuild();
        }
        this.gameObject.SetActive(true);
    }

    public virtual void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    public virtual void OnPause()
    {
    }

    public virtual void OnResume()
    {
    }

    public virtual void OnReInit()
    {

    }

    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }
}
