// Stand-in for UnityEngine's Component (a part of a GameObject) and Behaviour (a component that can be enabled).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject => gameObject_;

        public Transform transform => gameObject_.transform;

        public string tag
        {
            get { return gameObject_.tag; }
            set { gameObject_.tag = value; }
        }

        internal override string GetName() => gameObject_ != null ? gameObject_.name : base.GetName();

        internal override void SetName(string value)
        {
            if (gameObject_ != null)
            {
                gameObject_.name = value;
            }
            else
            {
                base.SetName(value);
            }
        }

        /// <summary>
        /// A tag that is not defined just gives false here. Unity reports an error for it.
        /// </summary>
        public bool CompareTag(string tag) => gameObject_.tag == tag;

        public T GetComponent<T>() => gameObject_.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject_.GetComponent(type);

        public T[] GetComponents<T>() => gameObject_.GetComponents<T>();

        public Component[] GetComponents(Type type) => gameObject_.GetComponents(type);

        public T GetComponentInChildren<T>() => gameObject_.GetComponentInChildren<T>();

        public T GetComponentInChildren<T>(bool includeInactive) => gameObject_.GetComponentInChildren<T>(includeInactive);

        public Component GetComponentInChildren(Type type) => gameObject_.GetComponentInChildren(type);

        public Component GetComponentInChildren(Type type, bool includeInactive) => gameObject_.GetComponentInChildren(type, includeInactive);

        public T[] GetComponentsInChildren<T>() => gameObject_.GetComponentsInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject_.GetComponentsInChildren<T>(includeInactive);

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => gameObject_.GetComponentsInChildren(includeInactive, result);

        public Component[] GetComponentsInChildren(Type type) => gameObject_.GetComponentsInChildren(type);

        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => gameObject_.GetComponentsInChildren(type, includeInactive);

        public void SendMessage(string methodName) => gameObject_.SendMessage(methodName);

        public void SendMessage(string methodName, object value) => gameObject_.SendMessage(methodName, value);

        public void SendMessage(string methodName, SendMessageOptions options) => gameObject_.SendMessage(methodName, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject_.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        /// <summary>Turning a MonoBehaviour on or off sends OnEnable or OnDisable while its object is active.</summary>
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (this is MonoBehaviour behaviour)
                {
                    EngineHost.UpdateBehaviour(behaviour);
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject_ != null && gameObject_.activeInHierarchy;
    }
}
