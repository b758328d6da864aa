// A plain stand-in for the Unity engine, which can't run here: the components the scripts use.
// Bodies move only when told to, colliders touch what the host says, sounds only keep time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void MovePosition(Vector2 position)
        {
            this.position = position;
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Host: the mask of the layers it touches now.
        /// </summary>
        public int touchingLayers;

        public bool IsTouchingLayers(int layerMask)
        {
            return (touchingLayers & layerMask) != 0;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        readonly Vector2[] normals;

        /// <summary>
        /// Host: a collision with one contact for each normal.
        /// </summary>
        public Collision2D(params Vector2[] normals)
        {
            this.normals = normals;
        }

        public int GetContacts(ContactPoint2D[] contacts)
        {
            int count = Math.Min(contacts.Length, normals.Length);
            for (int i = 0; i < count; i++)
            {
                contacts[i].normal = normals[i];
            }
            return count;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Host: each bool and trigger set so far.
        /// </summary>
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Host: how long the clip plays, in seconds of frame time.
        /// </summary>
        public float clipLength;
        public float volume = 1;
        double end;

        public bool isPlaying => Engine.time < end;

        public void Play()
        {
            end = Engine.time + clipLength;
        }

        public void Stop()
        {
            end = 0;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Host: half the view's height in world units, and the view's size in pixels.
        /// </summary>
        public float orthographicSize;
        public int pixelWidth;
        public int pixelHeight;
        public float nearClipPlane;

        public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfWidth = orthographicSize * pixelWidth / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(
                centre.x + (position.x * 2 / pixelWidth - 1) * halfWidth,
                centre.y + (position.y * 2 / pixelHeight - 1) * orthographicSize,
                centre.z + position.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Toggle : Behaviour
    {
        /// <summary>
        /// Host: the change handler, wired as the editor would.
        /// </summary>
        public Action<bool> onValueChanged;
        bool on = true;

        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged?.Invoke(value);
                }
            }
        }
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Host: the change handler, wired as the editor would.
        /// </summary>
        public Action<float> onValueChanged;
        float current;

        public float value
        {
            get => current;
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged?.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
