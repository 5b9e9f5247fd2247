// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour (see README).
namespace UnityEngine.EventSystems
{
    // Base of the UI components; the engine loop calls these messages by reflection.
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }
}
