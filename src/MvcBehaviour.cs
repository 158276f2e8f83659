/*
 * Gives subclasses lazy, cached access to the scene's MvcApplication.
 */
using UnityEngine;

public class MvcBehaviour : MonoBehaviour  {

    private MvcApplication app;

    protected MvcApplication App
    {
        get { return app ?? (app = FindObjectOfType<MvcApplication>()); }
    }
}
