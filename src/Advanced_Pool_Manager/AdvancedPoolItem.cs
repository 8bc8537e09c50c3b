using UnityEngine;

namespace Assets.scripts.Advanced_Pool_Manager
{
    /// <summary>
    /// How a spawned item goes back to the pool.
    /// </summary>
    public enum AdvancedPoolItemDespawnType
    {
        None,
        DelayAfterSpawn,
        AnimOut
    }

    /// <summary>
    /// An item of a pool: hidden while pooled, shown while spawned.
    /// </summary>
    public class AdvancedPoolItem : MonoBehaviour
    {
        public AdvancedPoolItemDespawnType DespawnType;
        public float DespawnAfter;

        /// <summary>
        /// A new pooled item starts hidden.
        /// </summary>
        public virtual void Init()
        {
            gameObject.SetActive(false);
        }

        public virtual void Spawn()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the item; also called by name through Invoke.
        /// </summary>
        public virtual void Despawn()
        {
            gameObject.SetActive(false);
        }
    }
}
