using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    /// <summary>
    /// A camera looking from position at target, with Y up. The projections are shared by every
    /// camera; scene units are small, so the near plane is close.
    /// </summary>
    public class Camera
    {
        public enum ProjectionMode { Normal, Orthographic, WideFieldOfView }

        /// <summary>
        /// How many of Game1.cameras are drawn.
        /// </summary>
        public static int activeCameras = 1;
        /// <summary>
        /// Width of the orthographic light's view, handed to the shadow shader.
        /// </summary>
        public static float orthographicWidth;
        private const float aspectRatio = 1280f / 720f;
        private static readonly Matrix normalProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspectRatio, 0.002f, 50f);
        private static readonly Matrix wideFieldOfViewProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver2, aspectRatio, 0.002f, 50f);
        private static Matrix orthographicProjection;

        public Vector3 position;
        public Vector3 target;
        public Matrix view = Matrix.Identity;

        /// <summary>
        /// The orthographic box has the shadow map's 16:9 shape. A width of 0 is kept as it is,
        /// for lights that are not orthographic.
        /// </summary>
        public static void setOrthographicProjectionMatrices(float width)
        {
            orthographicWidth = width;
            orthographicProjection = Matrix.CreateOrthographic(width, width / aspectRatio, 0.01f, 100f);
        }

        public static Matrix getProjection(ProjectionMode mode)
        {
            if (mode == ProjectionMode.Orthographic)
                return orthographicProjection;
            return mode == ProjectionMode.WideFieldOfView ? wideFieldOfViewProjection : normalProjection;
        }

        /// <summary>
        /// The game is never split between cameras, so every camera fills the 1280 by 720 screen.
        /// </summary>
        public static Viewport getViewport(int camera, bool splitScreen)
        {
            return new Viewport(0, 0, 1280, 720);
        }

        public void setView(Vector3 position, Vector3 target)
        {
            this.position = position;
            this.target = target;
            view = Matrix.CreateLookAt(position, target, Vector3.Up);
        }

        public void setViewPosition(Vector3 position)
        {
            setView(position, target);
        }

        public void setViewTarget(Vector3 target)
        {
            setView(position, target);
        }
    }
}
