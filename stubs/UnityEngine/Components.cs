// A plain stand-in for the game engine's built-in components and attributes, with only the members
// that the project calls.
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float orthographicSize { get; set; } = 5f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.enabled && camera.gameObject.tag == "MainCamera");

        /// <summary>Orthographic projection into pixels of the screen, from the bottom left.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelWidth = rect.width * Screen.width;
            float pixelHeight = rect.height * Screen.height;
            Vector3 offset = position - transform.position;
            float halfWidth = orthographicSize * pixelWidth / pixelHeight;
            // In this stub the projection is always orthographic and ignores the camera's
            // rotation, unlike Unity, which follows the camera's projection mode and orientation.
            return new Vector3(
                rect.x * Screen.width + (offset.x / halfWidth + 1) / 2 * pixelWidth,
                rect.y * Screen.height + (offset.y / orthographicSize + 1) / 2 * pixelHeight,
                offset.z);
        }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
        /// <summary>
        /// In this stub the width and height are ignored and nothing is allocated, unlike Unity,
        /// which creates a texture of that size.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public sealed class Material
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; private set; } = new Material();

        // Each copy of a renderer has its own material.
        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = new Material { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 center { get; set; }

        public Bounds bounds
        {
            get
            {
                Vector3 middle = transform.position + (Vector3)center;
                var half = new Vector3(size.x / 2, size.y / 2, 0);
                return new Bounds { min = middle - half, max = middle + half };
            }
        }
    }

    public class Collider : Component
    {
    }

    public sealed class Rigidbody2D : Component
    {
        private const float Gravity = -9.81f;

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;

        /// <summary>
        /// Gravity changes the velocity and the velocity moves the body, which stops when its box
        /// comes down onto another enabled box.
        /// </summary>
        internal void Step(float deltaTime)
        {
            // In this stub a body only stops when falling onto a box below it, with no sideways or
            // upward contacts, unlike Unity's 2D physics, which resolves collisions in every
            // direction.
            velocity += new Vector2(0, Gravity * gravityScale * deltaTime);
            var move = new Vector3(velocity.x * deltaTime, velocity.y * deltaTime, 0);
            BoxCollider2D box = GetComponent<BoxCollider2D>();
            if (move.y < 0 && box && box.enabled)
            {
                Bounds own = box.bounds;
                foreach (BoxCollider2D other in FindObjectsOfType<BoxCollider2D>())
                {
                    Bounds below = other.bounds;
                    if (other != box && other.enabled && below.min.x < own.max.x && own.min.x < below.max.x
                        && below.max.y <= own.min.y + 1e-4f && below.max.y > own.min.y + move.y)
                    {
                        move.y = below.max.y - own.min.y;
                        velocity = Vector2.zero;
                    }
                }
            }
            transform.position += move;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
