using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace BlackstonePartI
{
    /// <summary>
    /// The in-between cut sequences.
    /// </summary>
    public partial class CutSequences : Microsoft.Xna.Framework.DrawableGameComponent
    {

        #region intro project400 functions

        /// <summary>
        /// sets shadows for the shot on Rose if onRose is true, otherwise it sets the other in-house shadows
        /// </summary>
        private void setIntroInHouseShadows(bool onRose)
        {
            // Both in-house shots use Normal projection and the same 0.0025f value. Only the
            // positions and directions differ.
            if (onRose)
            {
                GameModelManager.turnShadowsOn(new Vector3(-.0125f, 0.515f, 0.4425f), 0.0025f,
                    new Vector3(0f, .222f, -.237f), Camera.ProjectionMode.Normal);
            }
            else
            {
                GameModelManager.turnShadowsOn(new Vector3(0f, 0.62f, 0.3775f), 0.0025f,
                   new Vector3(0f, -.3375f, 0.2627f), Camera.ProjectionMode.Normal);

            }
        }

        /// <summary>
        /// village 2 shadows, else village 1 shadows
        /// </summary>
        private void setIntroVillageShadows(bool village2)
        {

            // Both village shots use WideFieldOfView and also turn on a point light. The light
            // settings match in both shots except for its position.
            if (village2)
            {
                GameModelManager.turnShadowsOn(new Vector3(.6125f, 0.1725f, 0.28f), 0.0025f,
                  new Vector3(-.25f, 0.0125f, -.3925f), Camera.ProjectionMode.WideFieldOfView);
                // The point light sits at the same position as the shadow source above, so light
                // and shadows line up. Change both vectors together.
                GameModelManager.turnPointLightOn(new Vector3(.6125f, 0.1725f, 0.28f), 0.8f, new Vector3(.4f, .15f, 0), .005f, .06f, .03f, 0);
            }
            else
            {
                // The x value .588f + .0005f gives .5885f. The point light below repeats the same
                // sum, so keep the two identical.
                GameModelManager.turnShadowsOn(new Vector3(.588f + .0005f, 0.1920f, -.2325f), 0.0025f,
                    new Vector3(-.0365f, 0.0525f, -.5875f), Camera.ProjectionMode.WideFieldOfView);
                GameModelManager.turnPointLightOn(new Vector3(.588f + .0005f, 0.1920f, -.2325f), 0.8f, new Vector3(.4f, .15f, 0), .005f, .06f, .03f, 0);

            }
        }

        #endregion
    }
}
