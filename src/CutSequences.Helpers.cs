/*
 * Helpers for the cut-sequence component. They precompute evenly spaced movement offsets, start a
 * sequence by resetting the shared static state, and animate the stone model by rewriting its
 * vertex buffer. They also draw stone screenshot overlays, sink the office floor's hole vertices,
 * shake the camera and show subtitle-toggle messages. The floor helpers share cached vertex data:
 * the hole vertices must be collected before any height is set.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace BlackstonePartI
{
    public partial class CutSequences : DrawableGameComponent
    {
        /// <summary>
        /// Fills each row i (from 2 up) with i points stepping from begin to end, truncated to int;
        /// e.g. begin 0, end 100, i 4 gives 25, 50, 75, 100. Rows 0 and 1 are left unchanged.
        /// </summary>
        private static void setMidPoints(int beginMovementOffset, int endMovementOffset) {
            CutSequences.beginMovementOffset = beginMovementOffset;
            CutSequences.endMovementOffset = endMovementOffset;
            for (int i=2; i< midPoints.Length;i++) {
                for (int j=0; j< midPoints[i].Length;j++) {
                    midPoints[i][j] = (int)((endMovementOffset - beginMovementOffset) * ((float)(j + 1) / i)) + beginMovementOffset;
                }
            }
        }
        /// <summary>
        /// Resets the counters, camera count, audio and particles so each sequence starts from a
        /// known state, then sets presence from the table matching the caller.
        /// </summary>
        public static void playCutSequence(int cutSequence, bool fromMainMenu) {
            CutSequences.cutSequence = cutSequence;
            animationLoopCounter = 0;
            cutSequenceFade = 0;
            Camera.activeCameras = 1;
            Audio.resetVolumes();
            ParticleEngine3D.unpause();
            cutSequencePlayedFromMainMenu = fromMainMenu;
            // Minus one marks that no subtitle message is showing.
            subtitlesCounter = -1;
            Input.setPresence(fromMainMenu ? cutSequenceGamerPresenceFromMenu[cutSequence] : cutSequenceGamerPresence[cutSequence]);
        }
        public static bool cutSequencePlaying() {
            // A negative sequence number means none is playing.
            return cutSequence >=0;
        }
        private void animateStone() {
            // The step is chosen from the first vertex only and applied to all. E.g. from 1.00 it
            // adds 0.02 to reach 1.02, which is above 1, so the next step drops it to 0.04.
            float change = stoneVertexData[6] > 1 ? -0.98f : 0.02f;
            // Vertices are 8 floats wide; elements 6 and 7 of each are shifted together.
            for (int i=0;i< stoneVertexData.Length;i+=8) {
                stoneVertexData[i + 6] += change;
                stoneVertexData[i + 7] += change;
            }
            // The whole modified array is uploaded back to the GPU buffer.
            GameModelManager.models[CutSequences.stoneModel].model.Meshes[0].MeshParts[0].VertexBuffer.SetData(stoneVertexData);
        }
        private void drawStoneScreenshot(int index, float alpha) {
            // Scaling white by alpha fades all three layers equally.
            Color colour = Color.White * alpha;
            Game1.spriteBatch.Draw(CutSequences.stoneScreenshots, new Vector2(362, 250), new Rectangle((int)(Game1.globalAnimationLoopCounter/4 % 4 * 150), 150, 150, 150), colour, 0, Vector2.Zero, 4, SpriteEffects.None, 0);
            // The index picks a 256x150 tile from a four-column grid; index 5 gives x 256, y 150.
            Game1.spriteBatch.Draw(CutSequences.stoneScreenshots, new Vector2(384, 210), new Rectangle(((index % 4) * 256), ((index / 4) * 150), 256, 150), colour, 0, Vector2.Zero, 2, SpriteEffects.None, 0);
            Game1.spriteBatch.Draw(CutSequences.stoneScreenshots, new Vector2(384, 210), new Rectangle((int)(Game1.globalAnimationLoopCounter/4 % 4 * 256), 0, 256, 150), colour, 0, Vector2.Zero, 2, SpriteEffects.None, 0);
        }
        private void putStoneOnTable() {
            GameModelManager.activateModel(CutSequences.stoneModel);
            GameModelManager.models[CutSequences.stoneModel].position(-0.0616755f, 0.0019985f, -0.1632667f);
        }
        private void getEbenezerOfficeModelHoleInFloorVertices() {
            ebenezerOfficeFloorModelHoleVertices = new List<int>();
            // The float buffer uses the same 8-floats-per-vertex layout as the stone.
            ebenezerOfficeFloorModelVertexData = new float[GameModelManager.models[CutSequences.ebenezerOfficeFloorModel].model.Meshes[0].MeshParts[0].NumVertices * 8];
            GameModelManager.models[CutSequences.ebenezerOfficeFloorModel].model.Meshes[0].MeshParts[0].VertexBuffer.GetData(CutSequences.ebenezerOfficeFloorModelVertexData);
            Vector2 holeMiddle = new Vector2(0.0000973f, 0.1097689f);
            // Vertices whose X and Z (offsets 0 and 2) lie within 0.115 of the hole centre are
            // recorded, so later height changes touch only the hole.
            for (int i = 0; i < GameModelManager.models[CutSequences.ebenezerOfficeFloorModel].model.Meshes[0].MeshParts[0].NumVertices; i++)
                if (Vector2.Distance(holeMiddle, new Vector2(CutSequences.ebenezerOfficeFloorModelVertexData[i * 8], CutSequences.ebenezerOfficeFloorModelVertexData[i * 8 + 2])) < 0.115f)
                    ebenezerOfficeFloorModelHoleVertices.Add(i);
        }
        private void setEbenezerOfficeFloorModelHeight() {
            setEbenezerOfficeFloorModelHeight(-0.058509f);
        }
        /// <summary>
        /// Writes Y (offset 1) of each recorded vertex and uploads the array; it depends on the
        /// list and data cached by the collector above.
        /// </summary>
        private void setEbenezerOfficeFloorModelHeight(float height) {
            for (int i = 0; i < ebenezerOfficeFloorModelHoleVertices.Count; i++)
                CutSequences.ebenezerOfficeFloorModelVertexData[ebenezerOfficeFloorModelHoleVertices[i] * 8 + 1] = height;
            GameModelManager.models[CutSequences.ebenezerOfficeFloorModel].model.Meshes[0].MeshParts[0].VertexBuffer.SetData(CutSequences.ebenezerOfficeFloorModelVertexData);
        }
        private void setCameraEarthquakePosition(Vector3 position, Vector3 target, float earthquakeAmount) {
            // Position and target move by the same X offset, so the view sways sideways without
            // turning. The sign flips every 30 frames of a 60-frame cycle counted from frame 1305.
            float xDifference = UsefulStuff.doubleTransition(0, 30,(animationLoopCounter - 1305) % 30, true, earthquakeAmount * (((animationLoopCounter - 1305) % 60) < 30 ? -1 : 1));
            position.X += xDifference;
            target.X += xDifference;
            Game1.cameras[0].setView(position, target);
        }
        private void setEbenezerOfficeLighting() {
            GameModelManager.diffuseLightingMultiplier = 0.8f;
            GameModelManager.turnPointLightOff();
            GameModelManager.turnShadowsOn(new Vector3(0.0155f, 1.2485f, -0.0087f), new Vector3(0.038f, -4.1935f, 0.0075f), Camera.ProjectionMode.Normal);
        }
        public static void showSubtitles(bool subtitlesOn) {
            string message = subtitlesOn ? "Subtitles On" : "Subtitles Off";
            // A positive counter means a message is on screen, so the new one waits in the queue
            // instead of replacing it.
            if (subtitlesCounter > 0)
                queuedSubtitlesMessage = message;
            else {
                subtitlesCounter = 0;
                subtitlesMessage = message;
            }
        }
    }
}
