/*
 * Loads a human mesh that is deformed by bones and shape keys, and drives it with frame-based
 * animations built at load time plus real-time transitions queued during play. The constructor
 * reads a per-model file and a static template file that all instances share. Update applies one
 * or two frames of the current animation and any live movements by adding angle deltas to bones,
 * and RotateBone passes these down the bone tree. Draw rebuilds rotation matrices and re-skins
 * only the vertices whose bones or shape keys changed, uploads them to one of two alternating
 * vertex buffers, and renders for the shadow-map, 3D and shadow passes chosen by Game1. Attached
 * child models are placed from their parent bone each time positionChildModels runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    /// <summary>
    /// Each instance owns its own bone poses, vertex copy, two vertex buffers, animations and
    /// child-model list. The bone tree, weights, UVs, shape-key offsets and index buffer are static
    /// and are filled by whichever instance is constructed first.
    /// </summary>
    public class Human : DrawableGameComponent
    {
        #region private variables

        /// <summary>
        /// A bone's pose. position is where the bone currently sits in model space and is moved
        /// only by RotateChildBone or a reset. The rotation used for skinning is the sum of the
        /// inherited and local angles, and rotationMatrix caches it until the bone is flagged
        /// again.
        /// </summary>
        public struct Bone
        {
            public Vector3 position;
            /// <summary>
            /// Bind position from the model file. RotateChildBone measures parent-to-child offsets
            /// from these values and skinning measures vertex offsets from them, so they stay fixed
            /// after loading.
            /// </summary>
            public Vector3 originalPosition;
            /// <summary>
            /// Accumulated angles of all ancestors. They are replaced, not added to, whenever an
            /// ancestor rotates, and are kept wrapped by MathHelper.WrapAngle.
            /// </summary>
            public float parentsPitch, parentsYaw, parentsRoll;
            /// <summary>
            /// Angles added to this bone itself by RotateBone. For the root bone these are the
            /// human's facing, and the getters return them.
            /// </summary>
            public float localPitch, localYaw, localRoll;
            /// <summary>
            /// Set by any rotation of this bone or of an ancestor. Draw's recompute clears it, and
            /// so does positionChildModels for the root only. A vertex is re-skinned when one of
            /// its weighting bones has this flag set or when a shape key applies to it.
            /// </summary>
            public bool modifiedSinceLastDraw;
            public Matrix rotationMatrix;
        }

        /// <summary>
        /// Tree links shared by every human. parent is read from the template file, and children is
        /// derived in the constructor by scanning for bones whose parent equals this index.
        /// </summary>
        struct BoneTemplate
        {
            public byte parent;
            public byte[] children;
        }

        /// <summary>
        /// One vertex moved by a shape key: vertex indexes the mesh, and X, Y, Z are the offset at
        /// full strength, which skinning scales by the key's amount.
        /// </summary>
        struct ShapeKeyVertex
        {
            public int vertex;
            public float X, Y, Z;
        }

        /// <summary>
        /// A model from GameModelManager.models attached to a bone. defaultsToActive decides
        /// whether activating the human also shows it, and active decides whether
        /// positionChildModels moves it.
        /// </summary>
        struct ChildModel
        {
            public int modelIndex;
            public int parentBone;
            public bool defaultsToActive;
            public bool active;

            /// <summary>
            /// New entries start inactive. They follow the human only after activateChildModel, or
            /// after the human is activated when defaultsToActive is set.
            /// </summary>
            public ChildModel(int modelIndex, int parentBone, bool defaultsToActive)
            {
                this.modelIndex = modelIndex;
                this.parentBone = parentBone;
                this.defaultsToActive = defaultsToActive;
                this.active = false;
            }
        }

        /// <summary>
        /// Per-frame lists indexed by frame number, with all three arrays given the same length by
        /// createAnimation. Bone and mesh entries are deltas added on top of the current pose,
        /// while shape-key entries are absolute amounts.
        /// </summary>
        struct Animation
        {
            public List<AnimationBoneMovement>[] animationBoneMovements;
            public List<AnimationShapeKeyMovement>[] animationShapeKeyMovements;
            public List<AnimationMeshMovement>[] animationMeshMovements;
        }

        /// <summary>
        /// A rotation delta in radians for one bone, applied through RotateBone so the bone's
        /// descendants follow.
        /// </summary>
        struct AnimationBoneMovement
        {
            public byte boneIndex;
            public float pitch, yaw, roll;
        }

        /// <summary>
        /// A position delta added straight to the human's position in world axes; it is not turned
        /// by the human's facing.
        /// </summary>
        struct AnimationMeshMovement
        {
            public float X, Y, Z;
        }

        /// <summary>
        /// Sets a shape key outright to amount when its frame plays; it is not added to the key's
        /// current value.
        /// </summary>
        struct AnimationShapeKeyMovement
        {
            public byte shapeKeyIndex;
            public float amount;
        }
        

        /// <summary>
        /// A list of every human in the game.
        /// </summary>
        static List<Human> allHumans = new List<Human>();

        /// <summary>
        /// The root bone's rotation goes into the world matrix rather than the vertices, so
        /// skinning skips it.
        /// </summary>
        const int rootBone = 3;
        /// <summary>
        /// Used by Draw to reach the GraphicsDevice.
        /// </summary>
        Game game;
        /// <summary>
        /// Per-instance effect for the 3D pass, holding this human's own texture and alpha.
        /// </summary>
        BasicEffect basicEffect;

        /// <summary>
        /// The human's bones.
        /// </summary>
        public Bone[] bones;

        /// <summary>
        /// This array contains all of the bones' relationships.
        /// </summary>
        static BoneTemplate[] boneTemplates;

        /// <summary>
        /// The human's vertices.
        /// </summary>
        VertexPositionNormalTexture[] vertices;
        /// <summary>
        /// Bind-pose positions read from the model file. Skinning starts from these, not from the
        /// previous frame's vertices, so deformations do not build up over frames.
        /// </summary>
        Vector3[] originalVertexPositions;

        /// <summary>
        /// parents[vertexIndex][i] = bone index, weights[vertexIndex][i] = weight. 
        /// </summary>
        static byte[][] parents;

        /// <summary>
        /// weights[vertexIndex][i] = weight.
        /// </summary>
        static float[][] weights;

        /// <summary>
        /// This array contains all of the shape keys' vertices.
        /// </summary>
        static ShapeKeyVertex[][] shapeKeyVertices;

        /// <summary>
        /// Each shape key's current value.
        /// </summary>
        float[] shapeKeyAmounts;

        /// <summary>
        /// Whether or not the shape key's value has changed between draw calls:
        /// </summary>
        bool[] shapeKeyChanged;

        /// <summary>
        /// This array lists each vertex's shape keys.
        /// vertexShapeKeys[vertex][i] = {shape key index, shape key vertex index}
        /// </summary>
        static int[][][] vertexShapeKeys;

        /// <summary>
        /// Every potential animation.
        /// </summary>
        List<Animation> animations = new List<Animation>();

        /// <summary>
        /// The animation currently playing.
        /// If this is less than -500,000, the animation is paused.
        /// If this is less than 0 but greater than -500,000, there is no animation playing.
        /// </summary>
        public int currentAnimation = int.MinValue;

        /// <summary>
        /// Which frame of the animation is playing.
        /// </summary>
        public int animationLoopCounter;

        /// <summary>
        /// The human's position:
        /// </summary>
        public Vector3 position = Vector3.Zero;

        /// <summary>
        /// Bone movements added in realtime that will last for a few frames:
        /// </summary>
        List<AnimationBoneMovement> liveBoneMovements = new List<AnimationBoneMovement>();
        /// <summary>
        /// Parallel to liveBoneMovements. An entry is applied on every update whose
        /// Game1.globalAnimationLoopCounter lies between its start and end values, both inclusive,
        /// and is dropped once the counter passes the end.
        /// </summary>
        List<long> liveBoneMovementsFrameCounterStart = new List<long>();
        List<long> liveBoneMovementsFrameCounterEnd = new List<long>();

        /// <summary>
        /// Mesh movements added in realtime that will last for a few frames:
        /// </summary>
        List<AnimationMeshMovement> liveMeshMovements = new List<AnimationMeshMovement>();
        /// <summary>
        /// Parallel to liveMeshMovements. Each entry is applied and removed on the single update
        /// whose global counter equals this value.
        /// </summary>
        List<long> liveMeshMovementsFrameCounter = new List<long>();
        
        /// <summary>
        /// If a vertex has a duplicate with the same position, its index goes here. If not, this is 32,767.
        /// </summary>
        short[] duplicatePositionVertices;

        /// <summary>
        /// The human's vertex buffers, alternated whenever the vertices have been modified.
        /// </summary>
        DynamicVertexBuffer vertexBuffer1, vertexBuffer2;
        /// <summary>
        /// Tells Draw which of the two buffers was written last. It starts false, so the first
        /// upload goes to vertexBuffer1.
        /// </summary>
        bool usingVertexBuffer1;

        /// <summary>
        /// The indices of the human's vertices.
        /// </summary>
        static IndexBuffer indexBuffer;

        /// <summary>
        /// This humans's world matrix.
        /// </summary>
        Matrix worldMatrix;

        /// <summary>
        /// True if the humans is active.
        /// </summary>
        public bool active;

        /// <summary>
        /// Alpha for the next 3D pass only. Draw resets it to 1 after using it, so a changed alpha
        /// has to be set again every frame.
        /// </summary>
        float alphaForNextDrawCall = 1f;

        /// <summary>
        /// UV coordinates for the humans's vertices:
        /// </summary>
        static float[] vertexU;
        /// <summary>
        /// UVs are stored in the template rather than the model file, so every instance reuses
        /// them. Each model file is read for exactly vertexU.Length vertices.
        /// </summary>
        static float[] vertexV;

        /// <summary>
        /// This list contains the indices of all of the other models attached to this human.
        /// </summary>
        List<ChildModel> childModels = new List<ChildModel>();

        /// <summary>
        /// This bool is used to load the human's template into memory only once, and not every time a human model is loaded.
        /// </summary>
        static bool templateLoaded = false;

        /// <summary>
        /// Sometimes, since humans are moving so often, they get processing-heavy.
        /// </summary>
        public bool skipChecksForNextDrawCall, disableRenderingShadowsForNextDrawCall;
        /// <summary>
        /// Set when the human is activated or deactivated, so the next Draw that may recompute
        /// ignores skipChecksForNextDrawCall once.
        /// </summary>
        bool overrideSkipChecksForNextDrawCall;
        /// <summary>
        /// Makes the next Update advance the current animation by two frames. Update clears it
        /// afterwards, but only while an animation is playing.
        /// </summary>
        public bool doubleSpeedAnimationForNextUpdate;

        #endregion
        
        #region constructor

        /// <summary>
        /// Loads the human at the designated position.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="filename"></param>
        public Human(Game game, string filename)
            : base(game)
        {
            //Add this human to the list of humans.
            allHumans.Add(this);

            //Setup basic stuff:
            this.game = game;
            // Each human gets its own BasicEffect and texture, loaded from "models\\" plus
            // filename, with specular highlights turned off.
            basicEffect = new BasicEffect(game.GraphicsDevice);
            basicEffect.VertexColorEnabled = false;
            basicEffect.TextureEnabled = true;
            basicEffect.Texture = game.Content.Load<Texture2D>("models\\" + filename);
            basicEffect.PreferPerPixelLighting = true;
            basicEffect.SpecularColor = Vector3.Zero;

            //Open model file:
            System.IO.BinaryReader reader = new System.IO.BinaryReader(TitleContainer.OpenStream("content\\models\\" + filename + ".human"));

            //Open template file:
            System.IO.BinaryReader templateReader = null;
            // The template file is opened only for the first human built. Later instances reuse
            // the static arrays, so templateReader stays null and every template read below is
            // guarded by templateLoaded.
            if (!templateLoaded)
                templateReader = new System.IO.BinaryReader(TitleContainer.OpenStream("content\\models\\template.humantemplate"));

            //Read template file:
            if (!templateLoaded)
            {

                // The template begins with a bone-count byte followed by one parent byte per bone,
                // so there can be at most 255 bones.
                boneTemplates = new BoneTemplate[templateReader.ReadByte()];
                for (int i = 0; i < boneTemplates.Length; i++)
                    boneTemplates[i].parent = templateReader.ReadByte();

                // Builds each bone's child list by scanning all bones for those whose parent
                // equals i, using a 255-slot scratch array. A parent value that matches no index
                // leaves that bone the child of none. The byte loop counter cannot overflow,
                // because the bone count came from one byte.
                for (int i = 0; i < boneTemplates.Length; i++)
                {
                    byte[] children = new byte[255];
                    int childrenCount = 0;

                    for (byte j = 0; j < boneTemplates.Length; j++)
                    {
                        if (boneTemplates[j].parent == i)
                            children[childrenCount++] = j;
                    }

                    // Copies the found children into an array of exact size. For example, if bones
                    // 4 and 9 name bone 2 as parent, bone 2's children become {4, 9}, in ascending
                    // order.
                    boneTemplates[i].children = new byte[childrenCount];
                    for (int j = 0; j < childrenCount; j++)
                        boneTemplates[i].children[j] = children[j];
                }
            }


            //Set up bones:
            bones = new Bone[boneTemplates.Length];
            // The model file starts with three floats per bone giving its bind position. Every
            // angle starts at zero and every rotation matrix at identity, and no bone is flagged
            // as modified.
            for (int i = 0; i < bones.Length; i++)
            {
                bones[i].originalPosition = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                bones[i].position = bones[i].originalPosition;
                
                bones[i].parentsPitch = 0;
                bones[i].parentsYaw = 0;
                bones[i].parentsRoll = 0;

                bones[i].localPitch = 0;
                bones[i].localYaw = 0;
                bones[i].localRoll = 0;

                bones[i].modifiedSinceLastDraw = false;
                bones[i].rotationMatrix = Matrix.Identity;
            }

            //Load template parts that have been moved to humantemplate file:
            if (!templateLoaded)
            {
                // The vertex count is read as an Int16, so there are at most 32767 vertices. It
                // sizes all per-vertex template arrays, and every instance sizes its own vertex
                // arrays from vertexU.Length, so they match the template.
                int vertexCount = templateReader.ReadInt16();
                vertexU = new float[vertexCount];
                vertexV = new float[vertexCount];
                parents = new byte[vertexCount][];
                weights = new float[vertexCount][];
                vertexShapeKeys = new int[vertexCount][][];
            }
            // Both dynamic buffers are created empty; nothing is uploaded until Draw finds a
            // modified vertex.
            vertices = new VertexPositionNormalTexture[vertexU.Length];
            vertexBuffer1 = new DynamicVertexBuffer(game.GraphicsDevice, VertexPositionNormalTexture.VertexDeclaration, vertices.Length, BufferUsage.WriteOnly);
            vertexBuffer2 = new DynamicVertexBuffer(game.GraphicsDevice, VertexPositionNormalTexture.VertexDeclaration, vertices.Length, BufferUsage.WriteOnly);
            originalVertexPositions = new Vector3[vertices.Length];
            duplicatePositionVertices = new short[vertices.Length];
            // The two streams are read in step. For each vertex, the model file supplies a
            // position, a normal and a duplicate index, and the template supplies U, V and the
            // bone weights, so the order of these reads has to follow both files' layouts.
            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].Position.X = reader.ReadSingle();
                vertices[i].Position.Y = reader.ReadSingle();
                vertices[i].Position.Z = reader.ReadSingle();
                originalVertexPositions[i] = new Vector3(vertices[i].Position.X, vertices[i].Position.Y, vertices[i].Position.Z);

                if (!templateLoaded)
                {
                    vertexU[i] = templateReader.ReadSingle();
                    vertexV[i] = templateReader.ReadSingle();
                }
                // Texture coordinates come from the template, so every human shares one UV layout
                // regardless of its texture.
                vertices[i].TextureCoordinate.X = vertexU[i];
                vertices[i].TextureCoordinate.Y = vertexV[i];

                vertices[i].Normal.X = reader.ReadSingle();
                vertices[i].Normal.Y = reader.ReadSingle();
                vertices[i].Normal.Z = reader.ReadSingle();

                // 32767 means there is no duplicate. Any other value names a vertex whose skinned
                // position Draw copies instead of computing one for this vertex.
                duplicatePositionVertices[i] = reader.ReadInt16();

                if (!templateLoaded)
                {
                    // Per vertex, the template holds a count byte followed by that many pairs of a
                    // bone-index byte and a weight float.
                    parents[i] = new byte[templateReader.ReadByte()];
                    weights[i] = new float[parents[i].Length];
                    for (int j = 0; j < parents[i].Length; j++)
                    {
                        parents[i][j] = templateReader.ReadByte();
                        weights[i][j] = templateReader.ReadSingle();
                    }
                }
            }

            //Load template parts that have been moved to humantemplate file:
            if (!templateLoaded)
            {
                //Load indices:
                short[] indices = new short[templateReader.ReadInt16() * 3];
                // Index data is a triangle count followed by three 16-bit indices per triangle. It
                // is uploaded once into the static index buffer that all humans share.
                for (int i = 0; i < indices.Length; i++)
                    indices[i] = templateReader.ReadInt16();
                indexBuffer = new IndexBuffer(game.GraphicsDevice, IndexElementSize.SixteenBits, indices.Length, BufferUsage.WriteOnly);
                indexBuffer.SetData(indices);

                //Load shape keys:
                shapeKeyVertices = new ShapeKeyVertex[templateReader.ReadByte()][];

                int[] amountsShapeKeysOfEachVertex = new int[vertices.Length];
                for (int i = 0; i < amountsShapeKeysOfEachVertex.Length; i++)
                    amountsShapeKeysOfEachVertex[i] = 0;
                for (int i = 0; i < shapeKeyVertices.Length; i++)
                {
                    // Each shape key holds an Int16 record count, then per record an Int16 vertex
                    // index and three offset floats. This first pass also counts how many keys
                    // touch each vertex, so vertexShapeKeys can be sized exactly.
                    shapeKeyVertices[i] = new ShapeKeyVertex[templateReader.ReadInt16()];
                    for (int j = 0; j < shapeKeyVertices[i].Length; j++)
                    {
                        shapeKeyVertices[i][j].vertex = templateReader.ReadInt16();
                        shapeKeyVertices[i][j].X = templateReader.ReadSingle();
                        shapeKeyVertices[i][j].Y = templateReader.ReadSingle();
                        shapeKeyVertices[i][j].Z = templateReader.ReadSingle();
                        amountsShapeKeysOfEachVertex[shapeKeyVertices[i][j].vertex]++;
                    }
                }
                // Each vertex gets one {key, record} slot per key that touches it, with the key
                // part set to -1 to mark the slot as free.
                for (int i = 0; i < vertices.Length; i++)
                {
                    vertexShapeKeys[i] = new int[amountsShapeKeysOfEachVertex[i]][];
                    for (int j = 0; j < vertexShapeKeys[i].Length; j++)
                    {
                        vertexShapeKeys[i][j] = new int[2];
                        vertexShapeKeys[i][j][0] = -1;
                    }
                }
                // The second pass fills the first free slot of each touched vertex. For example,
                // if vertex 10 is record 5 of key 2 and record 0 of key 4, it ends as
                // {{2,5},{4,0}}, which lets Draw find a vertex's offsets without scanning every
                // key.
                for (int i = 0; i < shapeKeyVertices.Length; i++)
                {
                    for (int j = 0; j < shapeKeyVertices[i].Length; j++)
                    {
                        for (int k = 0; k < vertexShapeKeys[shapeKeyVertices[i][j].vertex].Length; k++)
                        {
                            if (vertexShapeKeys[shapeKeyVertices[i][j].vertex][k][0] == -1)
                            {
                                vertexShapeKeys[shapeKeyVertices[i][j].vertex][k][0] = i;
                                vertexShapeKeys[shapeKeyVertices[i][j].vertex][k][1] = j;
                                break;
                            }
                        }
                    }
                }
            }


            //Set up shape key stuff:
            shapeKeyAmounts = new float[shapeKeyVertices.Length];
            // All shape keys start at 0 but flagged as changed. The first full Draw recompute
            // therefore re-skins every vertex that any key touches and uploads a buffer.
            shapeKeyChanged = new bool[shapeKeyVertices.Length];
            for (int i = 0; i < shapeKeyAmounts.Length; i++)
            {
                shapeKeyAmounts[i] = 0;
                shapeKeyChanged[i] = true;
            }

            //Close reader:
            reader.Close();
            // Setting templateLoaded only after the whole read keeps later constructors away from
            // the template file; the static data then serves all instances.
            if (!templateLoaded)
            {
                templateReader.Close();
                templateLoaded = true;
            }
        }

        #endregion

        #region update

        /// <summary>
        /// Updates all of the stuff for the human.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            //If the human is inactive, don't update it.
            if (!active || Game1.gameState == Game1.GameState.Loading || Game1.gameState == Game1.GameState.LoadingContent)
                return;


            //The human needs to be repositioned if an animation is playing or some transitions occur:
            bool needToRepositionBones = false;

            //Update current animation:
            if (currentAnimation >= 0)
            {
                // The body runs twice when doubleSpeedAnimationForNextUpdate is set.
                // animationLoopCounter is advanced before reading because startAnimation already
                // applied frame 0. Reaching the frame count ends playback with currentAnimation
                // set to int.MinValue. For example, with 3 frames, the first two updates apply
                // frames 1 and 2 and the third stops.
                for (int animationLoopUpdatesCount = 0; animationLoopUpdatesCount < (doubleSpeedAnimationForNextUpdate ? 2 : 1); animationLoopUpdatesCount++)
                {
                    animationLoopCounter += 1;
                    if (animationLoopCounter == animations[currentAnimation].animationBoneMovements.Length)
                    {
                        currentAnimation = int.MinValue;
                        break;
                    }

                    //Translate:
                    for (int i = 0; i < animations[currentAnimation].animationMeshMovements[animationLoopCounter].Count; i++)
                    {
                        // Every mesh entry of the frame is summed into position in world axes,
                        // however many entries the frame holds.
                        position.X += animations[currentAnimation].animationMeshMovements[animationLoopCounter][i].X;
                        position.Y += animations[currentAnimation].animationMeshMovements[animationLoopCounter][i].Y;
                        position.Z += animations[currentAnimation].animationMeshMovements[animationLoopCounter][i].Z;
                    }

                    //Rotate:
                    for (int i = 0; i < animations[currentAnimation].animationBoneMovements[animationLoopCounter].Count; i++)
                        RotateBone(animations[currentAnimation].animationBoneMovements[animationLoopCounter][i].boneIndex, animations[currentAnimation].animationBoneMovements[animationLoopCounter][i].pitch, animations[currentAnimation].animationBoneMovements[animationLoopCounter][i].yaw, animations[currentAnimation].animationBoneMovements[animationLoopCounter][i].roll);

                    //Shape Keys:
                    for (int i = 0; i < animations[currentAnimation].animationShapeKeyMovements[animationLoopCounter].Count; i++)
                    {
                        // The amount is overwritten and the key flagged, so Draw re-skins the
                        // key's vertices even when the new amount is 0.
                        shapeKeyAmounts[animations[currentAnimation].animationShapeKeyMovements[animationLoopCounter][i].shapeKeyIndex] = animations[currentAnimation].animationShapeKeyMovements[animationLoopCounter][i].amount;
                        shapeKeyChanged[animations[currentAnimation].animationShapeKeyMovements[animationLoopCounter][i].shapeKeyIndex] = true;
                    }

                    // Any frame played, even one with empty lists, causes child models to be
                    // repositioned.
                    needToRepositionBones = true;
                }

                doubleSpeedAnimationForNextUpdate = false;
            }

            //Update live bone movements:
            for (int i = 0; i < liveBoneMovementsFrameCounterStart.Count; i++)
            {
                // A live movement adds its per-update delta on each global counter value from
                // start through end. Entries whose start is still ahead are kept untouched.
                if (Game1.globalAnimationLoopCounter >= liveBoneMovementsFrameCounterStart[i] && Game1.globalAnimationLoopCounter <= liveBoneMovementsFrameCounterEnd[i])
                {
                    RotateBone(liveBoneMovements[i].boneIndex, liveBoneMovements[i].pitch, liveBoneMovements[i].yaw, liveBoneMovements[i].roll);
                    needToRepositionBones = true;
                }
                else if (Game1.globalAnimationLoopCounter > liveBoneMovementsFrameCounterEnd[i])
                {
                    // Finished entries are removed from all three parallel lists at the same
                    // index, and i steps back so the entry that slides into slot i is not skipped.
                    liveBoneMovements.RemoveAt(i);
                    liveBoneMovementsFrameCounterStart.RemoveAt(i);
                    liveBoneMovementsFrameCounterEnd.RemoveAt(i);
                    i--;
                }
            }

            //Update live mesh movements:
            for (int i = 0; i < liveMeshMovementsFrameCounter.Count; i++)
            {
                // Mesh entries fire once each: only on the update whose global counter equals
                // their frame, and they are removed at that point.
                if (liveMeshMovementsFrameCounter[i] == Game1.globalAnimationLoopCounter)
                {
                    translateRealTime(liveMeshMovements[i].X, liveMeshMovements[i].Y, liveMeshMovements[i].Z);
                    needToRepositionBones = true;
                    liveMeshMovements.RemoveAt(i);
                    liveMeshMovementsFrameCounter.RemoveAt(i);
                    i--;
                }
            }

            // Repositioning also refreshes the root rotation matrix, which the world matrix and
            // moveRealTime read.
            if (needToRepositionBones)
                positionChildModels();

            base.Update(gameTime);
        }

        #endregion

        #region draw

        /// <summary>
        /// Causes the human to move accordingto its bones, and then draws itself.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            //If the human is inactive, don't draw it.
            if (!active || Game1.gameState == Game1.GameState.Loading || Game1.gameState == Game1.GameState.LoadingContent)
                return;

            //Update rotation matrices and run shape key checks if it's the first shadow map pass when rendering shadows...
            if ((GameModelManager.shadows && Game1.drawPass == Game1.DrawPasses.BuildShadowMap && Game1.currentCameraShadow == 0) || 
                //or if it's the 3D pass when not rendering shadows:
                (!GameModelManager.shadows && Game1.drawPass == Game1.DrawPasses._3DPass))
            {
                //It's a heavy system. We'll skip the updates if there's nothing different to really render:
                if (skipChecksForNextDrawCall && !overrideSkipChecksForNextDrawCall)
                {
                    // The surrounding branch is reached only on the shadow-map pass for camera 0
                    // when shadows are on, or on the 3D pass otherwise. A skip clears the request
                    // but leaves every modifiedSinceLastDraw and shapeKeyChanged flag set, so the
                    // pending changes are picked up by the next recompute that runs.
                    skipChecksForNextDrawCall = false;
                }
                else
                {
                    // The override lasts for one recompute only.
                    overrideSkipChecksForNextDrawCall = false;

                    //Update rotation matrices:
                    for (int i = 0; i < bones.Length; i++)
                    {
                        // Only bones touched since the last recompute get a new matrix. The
                        // inherited and local angles are summed per axis into one yaw-pitch-roll
                        // rotation, and identity is used when all six are zero.
                        if (bones[i].modifiedSinceLastDraw)
                        {
                            if (bones[i].parentsPitch == 0 && bones[i].localPitch == 0 && bones[i].parentsYaw == 0 && bones[i].localYaw == 0 && bones[i].parentsRoll == 0 && bones[i].localRoll == 0)
                                bones[i].rotationMatrix = Matrix.Identity;
                            else
                                bones[i].rotationMatrix = Matrix.CreateFromYawPitchRoll(bones[i].parentsYaw + bones[i].localYaw, bones[i].parentsPitch + bones[i].localPitch, bones[i].parentsRoll + bones[i].localRoll);
                        }
                    }

                    //Update vertices:

                    bool verticesHaveBeenModified = false;
                    Vector3 boneRelativeOffset = Vector3.Zero;
                    for (int i = 0; i < vertices.Length; i++)
                    {
                        // A duplicate copies the source vertex's current position, which is this
                        // pass's result only when the source index is lower than i. Skinning here
                        // rewrites positions only; normals keep their loaded values.
                        if (duplicatePositionVertices[i] != 32767)
                        {
                            //i is a vertex that shares an exact position with another vertex, so we'll just copy the other vertex.
                            vertices[i].Position.X = vertices[duplicatePositionVertices[i]].Position.X;
                            vertices[i].Position.Y = vertices[duplicatePositionVertices[i]].Position.Y;
                            vertices[i].Position.Z = vertices[duplicatePositionVertices[i]].Position.Z;
                        }
                        else
                        {
                            //i is a vertex that has a unique position, so we'll regenerate it.

                            //Decide if this vertex is modified:
                            bool vertexIsModified = false;
                            // Each shape key touching this vertex adds its offset times its
                            // amount. A key also counts when its amount is 0 or below but it is
                            // flagged changed, so a key set back to 0 still re-skins its vertices
                            // once, which removes its offset. For example, an offset of (0, .02,
                            // 0) at amount .5 adds (0, .01, 0).
                            float shapeKeyDifferenceX = 0, shapeKeyDifferenceY = 0, shapeKeyDifferenceZ = 0;
                            for (int j = 0; j < vertexShapeKeys[i].Length; j++)
                            {
                                if (shapeKeyAmounts[vertexShapeKeys[i][j][0]] > 0 || shapeKeyChanged[vertexShapeKeys[i][j][0]])
                                {
                                    shapeKeyDifferenceX += shapeKeyVertices[vertexShapeKeys[i][j][0]][vertexShapeKeys[i][j][1]].X * shapeKeyAmounts[vertexShapeKeys[i][j][0]];
                                    shapeKeyDifferenceY += shapeKeyVertices[vertexShapeKeys[i][j][0]][vertexShapeKeys[i][j][1]].Y * shapeKeyAmounts[vertexShapeKeys[i][j][0]];
                                    shapeKeyDifferenceZ += shapeKeyVertices[vertexShapeKeys[i][j][0]][vertexShapeKeys[i][j][1]].Z * shapeKeyAmounts[vertexShapeKeys[i][j][0]];
                                    vertexIsModified = true;
                                    verticesHaveBeenModified = true;
                                }
                            }

                            // Without an active shape key, the vertex is re-skinned only when one
                            // of its weighting bones moved; otherwise it keeps the position from
                            // the last pass.
                            if (!vertexIsModified)
                            {
                                for (int j = 0; j < parents[i].Length; j++)
                                {
                                    if (bones[parents[i][j]].modifiedSinceLastDraw)
                                    {
                                        vertexIsModified = true;
                                        verticesHaveBeenModified = true;
                                        break;
                                    }
                                }
                            }

                            if (vertexIsModified)
                            {
                                //Calculate vertex position from bones:
                                vertices[i].Position = Vector3.Zero;

                                // Linear blend skinning over the vertex's non-root bones. For each
                                // bone, the vertex's offset from the bone's bind position, plus
                                // the shape-key offset, is rotated and placed at the bone's
                                // current position, then weighted. For example, with all bones
                                // unrotated at their bind positions, each term is (original +
                                // shape offset) × weight, so weights 0.75 and 0.25 give back
                                // original + shape offset.
                                for (int j = 0; j < parents[i].Length; j++)
                                {
                                    if (parents[i][j] != rootBone)
                                    {
                                        boneRelativeOffset.X = originalVertexPositions[i].X - bones[parents[i][j]].originalPosition.X + shapeKeyDifferenceX;
                                        boneRelativeOffset.Y = originalVertexPositions[i].Y - bones[parents[i][j]].originalPosition.Y + shapeKeyDifferenceY;
                                        boneRelativeOffset.Z = originalVertexPositions[i].Z - bones[parents[i][j]].originalPosition.Z + shapeKeyDifferenceZ;
                                        // Transform uses the bone matrix rebuilt earlier in this
                                        // same pass, so the bone loop above has to run before the
                                        // vertex loop.
                                        vertices[i].Position += (Vector3.Transform(boneRelativeOffset, bones[parents[i][j]].rotationMatrix) + bones[parents[i][j]].position) * weights[i][j];
                                    }
                                }
                            }
                        }

                        
                    }

                    //Make all bones unmodified and reset shape key stuff:
                    for (int i = 0; i < bones.Length; i++)
                        bones[i].modifiedSinceLastDraw = false;
                    // Changed flags are cleared only after every vertex has read them. A key left
                    // at a positive amount keeps being applied on later passes through its amount
                    // test alone.
                    for (int i = 0; i < shapeKeyChanged.Length; i++)
                        shapeKeyChanged[i] = false;

                    //Update vertex buffer:
                    if (verticesHaveBeenModified)
                    {
                        // Flips to the other buffer and writes the full vertex array there; every
                        // draw below binds the buffer written last. Nothing is uploaded when no
                        // vertex changed, so the previous upload stays in use.
                        usingVertexBuffer1 = !usingVertexBuffer1;
                        if (usingVertexBuffer1)
                            vertexBuffer1.SetData(vertices);
                        else
                            vertexBuffer2.SetData(vertices);
                    }
                }

                //Update world matrix:
                worldMatrix = bones[rootBone].rotationMatrix * Matrix.CreateTranslation(position);
            }

            //Handle rendering properly:
            if (GameModelManager.shadows && Game1.drawPass == Game1.DrawPasses.BuildShadowMap)
            {
                // Shadow-map pass, using technique 0 with the light's world-view-projection only.
                // worldMatrix comes from the most recent run of the recompute branch, applying the
                // root rotation first and then the translation to position.
                GameModelManager.shadowEffect.Parameters["xLightsWorldViewProjection"].SetValue(worldMatrix * GameModelManager.lightViewProjection);
                GameModelManager.shadowEffect.Techniques[0].Passes[0].Apply();
                game.GraphicsDevice.SetVertexBuffer(usingVertexBuffer1 ? vertexBuffer1 : vertexBuffer2);
                game.GraphicsDevice.Indices = indexBuffer;
                game.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertices.Length, 0, indexBuffer.IndexCount / 3);
            }
            else if (Game1.drawPass == Game1.DrawPasses._3DPass)
            {
                // The alpha is used up once per frame, before the camera loop, so every camera
                // draws with the same value.
                basicEffect.Alpha = alphaForNextDrawCall;
                alphaForNextDrawCall = 1f;

                // One draw per active camera, each into its own viewport with that camera's view.
                // Lighting, projection, world and diffuse colour are set again on every iteration.
                for (int camera = 0; camera < Camera.activeCameras; camera++)
                {
                    game.GraphicsDevice.Viewport = Camera.getViewport(camera, false);

                    basicEffect.EnableDefaultLighting();
                    basicEffect.Projection = Camera.getProjection(Camera.ProjectionMode.Normal);
                    basicEffect.View = Game1.cameras[camera].view;
                    basicEffect.World = worldMatrix;
                    basicEffect.DiffuseColor = new Vector3(GameModelManager.diffuseLightingMultiplier, GameModelManager.diffuseLightingMultiplier, GameModelManager.diffuseLightingMultiplier);
                    basicEffect.Techniques[0].Passes[0].Apply();
                    game.GraphicsDevice.SetVertexBuffer(usingVertexBuffer1 ? vertexBuffer1 : vertexBuffer2);
                    game.GraphicsDevice.Indices = indexBuffer;
                    game.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertices.Length, 0, indexBuffer.IndexCount / 3);
                }
            }
            else if (GameModelManager.shadows && Game1.drawPass == Game1.DrawPasses.RenderShadows)
            {
                // The flag skips this pass once and then clears itself.
                if (disableRenderingShadowsForNextDrawCall)
                {
                    disableRenderingShadowsForNextDrawCall = false;
                }
                else
                {
                    //Second pass for rendering shadows, since shadows look bad without this:
                    GameModelManager.shadowEffect.Parameters["xLightsWorldViewProjection"].SetValue(worldMatrix * GameModelManager.lightViewProjection);
                    // Technique 1 also needs the camera's world-view-projection. The camera used
                    // is Game1.currentCameraShadow; this pass does not loop over all cameras.
                    GameModelManager.shadowEffect.Parameters["xWorldViewProjection"].SetValue(worldMatrix * Game1.cameras[Game1.currentCameraShadow].view * Camera.getProjection(Camera.ProjectionMode.Normal));
                    GameModelManager.shadowEffect.Parameters["xWorld"].SetValue(worldMatrix);
                    GameModelManager.shadowEffect.Techniques[1].Passes[0].Apply();
                    game.GraphicsDevice.SetVertexBuffer(usingVertexBuffer1 ? vertexBuffer1 : vertexBuffer2);
                    game.GraphicsDevice.Indices = indexBuffer;
                    game.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertices.Length, 0, indexBuffer.IndexCount / 3);
                }
            }

            base.Draw(gameTime);
        }

        #endregion

        #region animation playback private stuff

        /// <summary>
        /// Sets the orientation of the bone in the human.
        /// </summary>
        void RotateBone(byte boneIndex, float pitch, float yaw, float roll)
        {
            //Rotate bone:
            bones[boneIndex].localPitch = MathHelper.WrapAngle(bones[boneIndex].localPitch + pitch);
            // Angles are deltas added to the current local angles and wrapped into the −π to π
            // range, so repeated calls build up rotation.
            bones[boneIndex].localYaw = MathHelper.WrapAngle(bones[boneIndex].localYaw + yaw);
            bones[boneIndex].localRoll = MathHelper.WrapAngle(bones[boneIndex].localRoll + roll);
            // The flag makes the next recompute rebuild this bone's matrix and re-skin its
            // vertices. Descendants are refreshed only for non-root bones: the root's angle
            // reaches the screen through the world matrix, so passing it to children would apply
            // it twice.
            bones[boneIndex].modifiedSinceLastDraw = true;

            //Loop through children of this bone:
            if (boneIndex != rootBone)
                for (int i = 0; i < boneTemplates[boneIndex].children.Length; i++)
                    RotateChildBone(boneIndex, boneTemplates[boneIndex].children[i], pitch, yaw, roll);
        }

        /// <summary>
        /// Handles how the bone should be rotated based on its parents.
        /// </summary>
        void RotateChildBone(byte parentIndex, byte childIndex, float pitch, float yaw, float roll)
        {
            //Inherit stuff from parent:
            bones[childIndex].parentsPitch = MathHelper.WrapAngle(bones[parentIndex].parentsPitch + bones[parentIndex].localPitch);
            // A child's inherited angles are replaced, not added to. They become the parent's
            // inherited plus local angles, so the whole chain below stays in step after any one
            // bone turns.
            bones[childIndex].parentsYaw = MathHelper.WrapAngle(bones[parentIndex].parentsYaw + bones[parentIndex].localYaw);
            bones[childIndex].parentsRoll = MathHelper.WrapAngle(bones[parentIndex].parentsRoll + bones[parentIndex].localRoll);
            // The child's new position is the bind-pose offset from parent to child, rotated by
            // the child's inherited angles (the parent's full rotation), plus the parent's current
            // position. For example, with no rotation anywhere, the child lands at parent position
            // + (child bind − parent bind). The call then recurses depth-first through the
            // template tree.
            bones[childIndex].modifiedSinceLastDraw = true;

            //Reposition child bone:
            bones[childIndex].position = (Matrix.CreateTranslation(bones[childIndex].originalPosition - bones[parentIndex].originalPosition) * Matrix.CreateFromYawPitchRoll(bones[childIndex].parentsYaw, bones[childIndex].parentsPitch, bones[childIndex].parentsRoll)).Translation + bones[parentIndex].position;

            //Rotate this bone's children:
            for (int i = 0; i < boneTemplates[childIndex].children.Length; i++)
                RotateChildBone(childIndex, boneTemplates[childIndex].children[i], pitch, yaw, roll);
        }

        #endregion

        #region animation building

        /// <summary>
        /// Generates a new animation for the human.
        /// Should only be called at loading screen.
        /// </summary>
        public int createAnimation(int frames, float breatheScale, float blinkScale)
        {
            //Created animation:
            Animation animation = new Animation();
            // All three per-frame arrays get the same length, which Update treats as the frame
            // count. The returned index is this animation's position in the animations list.
            animation.animationMeshMovements = new List<AnimationMeshMovement>[frames];
            animation.animationBoneMovements = new List<AnimationBoneMovement>[frames];
            animation.animationShapeKeyMovements = new List<AnimationShapeKeyMovement>[frames];
            for (int i = 0; i < frames; i++)
            {
                animation.animationMeshMovements[i] = new List<AnimationMeshMovement>();
                animation.animationBoneMovements[i] = new List<AnimationBoneMovement>();
                animation.animationShapeKeyMovements[i] = new List<AnimationShapeKeyMovement>();
            }
            animations.Add(animation);

            //Created looped movements:
            //Breathing:
            if (breatheScale > 0)
            {
                // Breaths start at a random frame from 0 to 99 and follow every 200 to 349 frames.
                // A breath lasts 2 × (int)(speed × 75) frames, at most 164 since speed stays below
                // 1.1, so the frames − 165 limit keeps its last frame inside the arrays.
                int breatheCounter = UsefulStuff.fixedRandom.Next(100);
                while (breatheCounter < frames - 165)
                {
                    // The float fourth argument selects the speed overload: speed is 0.9 to 1.1,
                    // and amount is 0.8 to 1.0 times breatheScale.
                    addAnimationTemplate(animations.Count - 1, TemplateAnimations.Breathe, breatheCounter, (float)(UsefulStuff.fixedRandom.NextDouble() * .2) + .9f, (float)(UsefulStuff.fixedRandom.NextDouble() * .2 + .8f) * breatheScale);
                    breatheCounter += UsefulStuff.fixedRandom.Next(150) + 200;
                }
            }
            //Blinking:
            if (blinkScale > 0)
            {
                // Blinks start at frame 200 to 499 and repeat every 200 to 499 frames. A blink
                // spans 2 × (int)(speed × 6) frames, at most 12, which stays inside the frames −
                // 20 limit.
                int blinkCounter = UsefulStuff.fixedRandom.Next(300) + 200;
                while (blinkCounter < frames - 20)
                {
                    addAnimationTemplate(animations.Count - 1, TemplateAnimations.Blink, blinkCounter, (float)(UsefulStuff.fixedRandom.NextDouble() * .2) + .9f, (float)(UsefulStuff.fixedRandom.NextDouble() * .2 + .8f) * blinkScale);
                    blinkCounter += UsefulStuff.fixedRandom.Next(300) + 200;
                }
            }

            return animations.Count - 1;
        }

        /// <summary>
        /// Animate a mesh movement at frame 0.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationInitialMeshMovement(int animation, float X, float Y, float Z)
        {
            //Create animation mesh:
            AnimationMeshMovement animationMeshMovement;
            // Frame-0 entries are played by startAnimation, which adds them to position after its
            // optional reset, so this acts as a starting offset.
            animationMeshMovement.X = X;
            animationMeshMovement.Y = Y;
            animationMeshMovement.Z = Z;

            //Add it at frame 0 of the specified animation:
            animations[animation].animationMeshMovements[0].Add(animationMeshMovement);
        }

        /// <summary>
        /// Animate a mesh movement over a series of frames.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationMeshMovement(int animation, float X, float Y, float Z, int startFrame, int endFrame, bool useTrigonometryAtStart, bool useTrigonometryAtEnd)
        {
            // Turns a total movement into per-frame deltas for frames startFrame to endFrame − 1.
            // transition's result for frame i is treated as a running total, and each frame stores
            // the difference from the previous total, so the stored deltas add up to the last
            // total. Nothing is added when endFrame ≤ startFrame, and endFrame cannot exceed the
            // animation's frame count without going out of range.
            float previousX = 0, previousY = 0, previousZ = 0;
            for (int i = startFrame; i < endFrame; i++)
            {
                //Calculate x,y,z movement averages based on this and last frame:
                AnimationMeshMovement animationMeshMovement = new AnimationMeshMovement();
                float newX = UsefulStuff.transition(startFrame, endFrame - 1, i, useTrigonometryAtStart, useTrigonometryAtEnd, X),
                    newY = UsefulStuff.transition(startFrame, endFrame - 1, i, useTrigonometryAtStart, useTrigonometryAtEnd, Y),
                    newZ = UsefulStuff.transition(startFrame, endFrame - 1, i, useTrigonometryAtStart, useTrigonometryAtEnd, Z);
                animationMeshMovement.X = newX - previousX;
                animationMeshMovement.Y = newY - previousY;
                animationMeshMovement.Z = newZ - previousZ;
                previousX = newX;
                previousY = newY;
                previousZ = newZ;

                //Add new x,y,z movement to the selected frame:
                if (animations[animation].animationMeshMovements[i].Count == 1)
                {
                    // A frame that holds exactly one entry has the new delta folded into it;
                    // otherwise the delta is appended. Update adds every entry in the list either
                    // way.
                    animationMeshMovement.X += animations[animation].animationMeshMovements[i][0].X;
                    animationMeshMovement.Y += animations[animation].animationMeshMovements[i][0].Y;
                    animationMeshMovement.Z += animations[animation].animationMeshMovements[i][0].Z;
                    animations[animation].animationMeshMovements[i][0] = animationMeshMovement;
                }
                else
                    animations[animation].animationMeshMovements[i].Add(animationMeshMovement);
            }
        }

        /// <summary>
        /// Animate a bone rotation at frame 0.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationInitialBoneMovement(int animation, byte boneIndex, float pitch, float yaw, float roll)
        {
            //Create animation bone:
            AnimationBoneMovement animationBoneMovement;
            // Appended without merging. startAnimation applies each frame-0 entry through
            // RotateBone in list order, so several entries for one bone add up.
            animationBoneMovement.boneIndex = boneIndex;
            animationBoneMovement.pitch = pitch;
            animationBoneMovement.yaw = yaw;
            animationBoneMovement.roll = roll;

            //Add it at frame 0 of the specified animation:
            animations[animation].animationBoneMovements[0].Add(animationBoneMovement);
        }

        /// <summary>
        /// Animate a bone rotation over a series of frames, unless the bone is excluded.
        /// </summary>
        void addAnimationBoneMovement(int animation, byte boneIndex, float pitch, float yaw, float roll, int startFrame, int endFrame, bool useTrigonometryAtStart, bool useTrigonometryAtEnd, List<byte> boneExclusions)
        {
            // A bone listed in boneExclusions gets no movement at all from the template.
            if (boneExclusions.IndexOf(boneIndex) == -1)
                addAnimationBoneMovement(animation, boneIndex, pitch, yaw, roll, startFrame, endFrame, useTrigonometryAtStart, useTrigonometryAtEnd);
        }

        /// <summary>
        /// Animate a bone rotation over a series of frames.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationBoneMovement(int animation, byte boneIndex, float pitch, float yaw, float roll, int startFrame, int endFrame, bool useTrigonometryAtStart, bool useTrigonometryAtEnd)
        {
            // endFrame 0 means the whole rotation is applied at frame 0. This is the case
            // addAnimationInitialTemplate produces through a speed of zero.
            if (endFrame == 0)
            {
                addAnimationInitialBoneMovement(animation, boneIndex, pitch, yaw, roll);
                return;
            }

            //Animate movements from frame to frame, based on the last frame's movement:
            float previousPitch = 0, previousYaw = 0, previousRoll = 0;
            // Uses the same running-total scheme as the mesh version. A delta that lands on a
            // frame already moving this bone is summed into that entry, so movements that overlap
            // on one bone and frame add together.
            for (int i = startFrame; i < endFrame; i++)
            {
                //Calculate pitch,yaw,roll movement averages based on this and last frame:
                float newPitch = UsefulStuff.transition(startFrame, endFrame - 1, i, useTrigonometryAtStart, useTrigonometryAtEnd, pitch),
                    newYaw = UsefulStuff.transition(startFrame, endFrame - 1, i, useTrigonometryAtStart, useTrigonometryAtEnd, yaw),
                    newRoll = UsefulStuff.transition(startFrame, endFrame - 1, i, useTrigonometryAtStart, useTrigonometryAtEnd, roll);
                AnimationBoneMovement animationBoneMovement = new AnimationBoneMovement();
                animationBoneMovement.boneIndex = boneIndex;
                animationBoneMovement.pitch = newPitch - previousPitch;
                animationBoneMovement.yaw = newYaw - previousYaw;
                animationBoneMovement.roll = newRoll - previousRoll;
                previousPitch = newPitch;
                previousYaw = newYaw;
                previousRoll = newRoll;

                //Add new pitch,yaw,roll movement to the selected frame:
                bool boneFoundInThisFrame = false;
                for (int j = 0; j < animations[animation].animationBoneMovements[i].Count; j++)
                {
                    if (animations[animation].animationBoneMovements[i][j].boneIndex == boneIndex)
                    {
                        animationBoneMovement.pitch += animations[animation].animationBoneMovements[i][j].pitch;
                        animationBoneMovement.yaw += animations[animation].animationBoneMovements[i][j].yaw;
                        animationBoneMovement.roll += animations[animation].animationBoneMovements[i][j].roll;
                        animations[animation].animationBoneMovements[i][j] = animationBoneMovement;
                        boneFoundInThisFrame = true;
                        break;
                    }
                }
                if (!boneFoundInThisFrame)
                    animations[animation].animationBoneMovements[i].Add(animationBoneMovement);
            }
        }

        /// <summary>
        /// Animate a shape key at frame 0.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationInitialShapeKeyMovement(int animation, byte shapeKeyIndex, float amount)
        {
            //Create animation shape key:
            AnimationShapeKeyMovement animationShapeKeyMovement;
            // Appended at frame 0 without merging. When several frame-0 entries name one key,
            // startAnimation applies them in order and the last one wins.
            animationShapeKeyMovement.shapeKeyIndex = shapeKeyIndex;
            animationShapeKeyMovement.amount = amount;

            //Add it at frame 0 of the specified animation:
            animations[animation].animationShapeKeyMovements[0].Add(animationShapeKeyMovement);
        }

        /// <summary>
        /// Animate a shape key over a series of frames.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationShapeKey(int animation, byte shapeKeyIndex, float amountTo, int startFrame, int endFrame, bool useTrigonometryAtStart, bool useTrigonometryAtEnd)
        {
            // endFrame 0 sets the key's value directly at frame 0.
            if (endFrame == 0)
            {
                addAnimationInitialShapeKeyMovement(animation, shapeKeyIndex, amountTo);
                return;
            }

            //Look for a previous frame with this shape key to use as a starting point:
            bool foundStartValue = false;
            // Searches from startFrame back to frame 0 for the nearest entry of this key and ramps
            // from that value, or from 0 when none exists. For example, in AI, key 0 rises over
            // startFrame to middleFrame − 1. The fall, starting at secondMiddleFrame, finds the
            // peak at middleFrame − 1 and ramps down to 0 from it, unless another entry for key 0
            // sits closer.
            float startValue = 0;
            for (int i = startFrame; i >= 0; i--)
            {
                for (int j = 0; j < animations[animation].animationShapeKeyMovements[i].Count; j++)
                {
                    if (animations[animation].animationShapeKeyMovements[i][j].shapeKeyIndex == shapeKeyIndex)
                    {
                        startValue = animations[animation].animationShapeKeyMovements[i][j].amount;
                        foundStartValue = true;
                        break;
                    }
                }
                if (foundStartValue)
                    break;
            }

            //Animate shape key:
            for (int i = startFrame; i < endFrame; i++)
            {
                //Calculate and add shape key movement based on last frame:
                AnimationShapeKeyMovement animationShapeKeyMovement = new AnimationShapeKeyMovement();
                animationShapeKeyMovement.shapeKeyIndex = shapeKeyIndex;
                // Shape-key entries hold absolute amounts: startValue plus the running transition
                // toward amountTo − startValue.
                animationShapeKeyMovement.amount = UsefulStuff.transition(startFrame, endFrame - 1, i, useTrigonometryAtStart, useTrigonometryAtEnd, amountTo - startValue) + startValue;

                //If there's already another shape key movement at this frame, and it has a higher value, don't use this one:
                bool shapeKeyMovementExistsAlready = false;
                // On a frame that already sets this key, the larger amount is kept. For example,
                // an existing 0.3 is replaced by 0.5 but is kept against 0.2.
                for (int j = 0; j < animations[animation].animationShapeKeyMovements[i].Count; j++)
                {
                    if (animations[animation].animationShapeKeyMovements[i][j].shapeKeyIndex == shapeKeyIndex)
                    {
                        if (animationShapeKeyMovement.amount > animations[animation].animationShapeKeyMovements[i][j].amount)
                            animations[animation].animationShapeKeyMovements[i][j] = animationShapeKeyMovement;
                        shapeKeyMovementExistsAlready = true;
                        break;
                    }
                }
                if (!shapeKeyMovementExistsAlready)
                    animations[animation].animationShapeKeyMovements[i].Add(animationShapeKeyMovement);
            }
        }

        /// <summary>
        /// Some pre-made animations of this human pronouncing sounds.
        /// </summary>
        public enum PhoneticSounds
        {
            /// <summary>
            /// Each sound ramps a fixed set of shape keys to fractions of amount and back to 0,
            /// while Reset only ramps its listed keys to 0.
            /// </summary>
            AI, E, O, U, CDGKNRSThYZ, FV, L, MBP, WQ, Rest, Reset
        }

        /// <summary>
        /// Animate a pre-made sound.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationPhoneticSound(int animation, PhoneticSounds phoneticSound, int startFrame, int frameCount, float amount)
        {
            // Rises cover frames startFrame to middleFrame − 1 and falls cover secondMiddleFrame
            // to endFrame − 1, leaving middleFrame without an entry so the peak holds there. For
            // example, startFrame 10 and frameCount 4 rise over frames 10 to 13, hold at 14 and
            // fall over 15 to 18, so the animation needs at least 19 frames.
            int middleFrame = startFrame + frameCount, secondMiddleFrame = middleFrame + 1, endFrame = secondMiddleFrame + frameCount;
            switch (phoneticSound)
            {
                case PhoneticSounds.AI:
                    addAnimationShapeKey(animation, 0, amount * .4f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 1, amount * .85f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 15, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 1, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 15, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.E:
                    addAnimationShapeKey(animation, 0, amount * .2f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 1, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 2, amount * .5f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 3, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 11, amount * .35f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 14, amount * .5f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 1, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 2, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 3, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 11, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 14, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.O:
                    addAnimationShapeKey(animation, 0, amount * .7f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 3, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 12, amount * .8f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 3, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 12, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.U:
                    addAnimationShapeKey(animation, 0, amount * .25f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 3, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 12, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 13, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 3, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 12, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 13, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.CDGKNRSThYZ:
                    addAnimationShapeKey(animation, 0, amount * .15f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 1, amount * .8f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 2, amount * .5f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 3, amount * .5f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 4, amount * .6f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 11, amount * .25f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 1, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 2, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 3, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 4, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 11, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.FV:
                    addAnimationShapeKey(animation, 0, amount * .1f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 5, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 7, amount * .25f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 5, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 7, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.L:
                    addAnimationShapeKey(animation, 0, amount * .5f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 2, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 4, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 7, amount * .2f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 12, amount * .2f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 14, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 2, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 4, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 7, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 12, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 14, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.MBP:
                    addAnimationShapeKey(animation, 1, amount * .4f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 8, amount * .75f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 1, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 8, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.WQ:
                    addAnimationShapeKey(animation, 0, amount * .2f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 2, amount * .5f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 3, amount * .5f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 12, amount, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 2, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 3, 0, secondMiddleFrame, endFrame, true, true);
                    addAnimationShapeKey(animation, 12, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                case PhoneticSounds.Rest:
                    addAnimationShapeKey(animation, 0, amount * .12f, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 0, 0, secondMiddleFrame, endFrame, true, true);
                    break;

                // Reset has no falling half. Each listed key ramps from its latest earlier value
                // down to 0 over startFrame to middleFrame − 1.
                case PhoneticSounds.Reset:
                    addAnimationShapeKey(animation, 0, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 1, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 2, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 3, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 4, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 5, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 7, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 8, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 11, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 12, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 13, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 14, 0, startFrame, middleFrame, true, true);
                    addAnimationShapeKey(animation, 15, 0, startFrame, middleFrame, true, true);
                    break;
            }
        }

        /// <summary>
        /// Some predefined standard animation that humans can do.
        /// </summary>
        public enum TemplateAnimations { Blink, CloseEyes, OpenEyes, Breathe, StartWalk, Walk, StartWalkUpSteps, WalkUpSteps, StartWalkDownSteps, WalkDownSteps, StartRun, Run }

        /// <summary>
        /// Animate a standard human movement at frame 0.
        /// Should only be called at loading screen.
        /// </summary>
        public void addAnimationInitialTemplate(int animation, TemplateAnimations templateAnimation, float amount)
        {
            // Passing start and end frame 0 selects the endFrame overload, which gives speed 0 and
            // so every duration 0. Every bone and shape-key step then lands in full at frame 0,
            // while mesh steps add nothing. For templates whose second half undoes the first, such
            // as Blink, the frame-0 bone entries cancel each other out.
            addAnimationTemplate(animation, templateAnimation, 0, 0, amount);
        }

        /// <summary>
        /// Animate a standard human movement template over a series of frames.
        /// Should only be called when loading screen.
        /// </summary>
        public void addAnimationTemplate(int animation, TemplateAnimations templateAnimation, int startFrame, int endFrame, float amount)
        {
            // An empty exclusion list means no bone is skipped.
            addAnimationTemplate(animation, templateAnimation, startFrame, endFrame, amount, new List<byte>());
        }

        /// <summary>
        /// Animate a standard human movement template over a series of frames.
        /// The human can have exceptions to some movements.
        /// Should only be called when loading screen.
        /// </summary>
        public void addAnimationTemplate(int animation, TemplateAnimations templateAnimation, int startFrame, int endFrame, float amount, List<byte> boneExclusions)
        {
            // baseLength is how many frames the template takes at normal speed.
            float baseLength = 1;
            // These values match the layouts below. For example, Walk's last step starts at 3 × 20
            // and runs 25 frames, giving 85, and Run's last segment starts at 7 × 8 and runs 12,
            // giving 68.
            switch (templateAnimation)
            {
                case TemplateAnimations.Blink:
                    baseLength = 12f;
                    break;

                case TemplateAnimations.CloseEyes:
                case TemplateAnimations.OpenEyes:
                    baseLength = 6f;
                    break;

                case TemplateAnimations.Breathe:
                    baseLength = 150f;
                    break;

                case TemplateAnimations.StartWalk:
                case TemplateAnimations.StartWalkUpSteps:
                case TemplateAnimations.StartWalkDownSteps:
                    baseLength = 25f;
                    break;

                case TemplateAnimations.Walk:
                case TemplateAnimations.WalkUpSteps:
                case TemplateAnimations.WalkDownSteps:
                    baseLength = 85f;
                    break;

                case TemplateAnimations.StartRun:
                    baseLength = 16f;
                    break;

                case TemplateAnimations.Run:
                    baseLength = 68f;
                    break;
            }

            // Converts the requested span into a speed; the division is by a float, so it is not
            // truncated. For example, Walk from frame 100 to 270 gives speed 170 / 85 = 2, so each
            // duration is 50 and each step starts 40 frames after the previous one.
            addAnimationTemplate(animation, templateAnimation, startFrame, (endFrame - startFrame) / baseLength, amount, boneExclusions);
        }

        /// <summary>
        /// Animate a standard human movement template over a series of frames.
        /// Should only be called when loading screen.
        /// </summary>
        public void addAnimationTemplate(int animation, TemplateAnimations templateAnimation, int startFrame, float speed, float amount)
        {
            addAnimationTemplate(animation, templateAnimation, startFrame, speed, amount, new List<byte>());
        }

        /// <summary>
        /// The human can have exceptions to some movements.
        /// Animate a standard human movement template over a series of frames.
        /// Should only be called when loading screen.
        /// </summary>
        public void addAnimationTemplate(int animation, TemplateAnimations templateAnimation, int startFrame, float speed, float amount, List<byte> boneExclusions)
        {
            // Durations and segment offsets are base values times speed, each truncated to int
            // separately. For example, speed 1.1 gives a Walk duration of (int)27.5 = 27 and a
            // step offset of 22. Bones are addressed by index into the shared template tree, and
            // shape keys by index into the shape-key arrays.
            switch (templateAnimation)
            {
                case TemplateAnimations.Blink:
                    // The blink closes over duration frames and reopens over the next duration
                    // with exactly opposite deltas, so bones 165 to 168 end where they started.
                    // The yaw parts are not scaled by amount.
                    int duration = (int)(speed * 6);
                    addAnimationBoneMovement(animation, 165, amount * .4f, .125f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 166, amount * -.125f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 167, amount * .4f, -.125f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 168, amount * -.125f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 165, amount * -.4f, -.125f, 0, startFrame + duration, startFrame + duration * 2, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 166, amount * .125f, 0, 0, startFrame + duration, startFrame + duration * 2, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 167, amount * -.4f, .125f, 0, startFrame + duration, startFrame + duration * 2, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 168, amount * .125f, 0, 0, startFrame + duration, startFrame + duration * 2, false, false, boneExclusions);
                    break;

                // CloseEyes and OpenEyes are the two halves of Blink on their own, so pairing them
                // returns those bones to where they started.
                case TemplateAnimations.CloseEyes:
                    duration = (int)(speed * 6);
                    addAnimationBoneMovement(animation, 165, amount * .4f, .125f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 166, amount * -.125f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 167, amount * .4f, -.125f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 168, amount * -.125f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    break;

                case TemplateAnimations.OpenEyes:
                    duration = (int)(speed * 6);
                    addAnimationBoneMovement(animation, 165, amount * -.4f, -.125f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 166, amount * .125f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 167, amount * -.4f, .125f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 168, amount * .125f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    break;

                case TemplateAnimations.Breathe:
                    // Ramps shape key 31 up to amount and back to 0 over two equal halves. The
                    // fall starts from the value the rise reached, found by addAnimationShapeKey's
                    // backward search.
                    duration = (int)(speed * 75);
                    addAnimationShapeKey(animation, 31, amount, startFrame, startFrame + duration, true, true);
                    addAnimationShapeKey(animation, 31, 0, startFrame + duration, startFrame + duration * 2, true, true);
                    break;

                case TemplateAnimations.StartWalk:
                    // Moves the mesh by amount × 0.00475 along Y. The leg rotations pass true only
                    // as the start flag, while the other bones pass true for both flags.
                    duration = (int)(speed * 25);
                    addAnimationMeshMovement(animation, 0, amount * .00475f, 0, startFrame, startFrame + duration, true, true);
                    addAnimationBoneMovement(animation, 113, amount * -.86f, 0, 0, startFrame, startFrame + duration, true, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * -.86f, 0, 0, startFrame, startFrame + duration, true, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * 1.57f, 0, 0, startFrame, startFrame + duration, true, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, 0, amount * -.1f, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 33, amount * -.2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 34, amount * -.2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 39, amount * .2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 40, amount * .2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 37, amount * -.3f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    break;

                case TemplateAnimations.Walk:
                    // Walk is four steps. Summed over all four, every bone's deltas cancel, for
                    // example bone 107: 0.5 − 1.36 + 0.5 + 0.36 = 0. The Y mesh deltas alternate
                    // −, +, −, +, so consecutive Walks chain from the same pose.
                    duration = (int)(speed * 25);
                    addAnimationMeshMovement(animation, 0, amount * -.00475f, 0, startFrame, startFrame + duration, true, true);
                    addAnimationBoneMovement(animation, 107, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * -1.57f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    // Torso and arm swings span two steps (duration × 2) while legs span one. The
                    // next segment starts speed × 20 frames later, so segments overlap.
                    addAnimationBoneMovement(animation, 7, 0, amount * .2f, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 33, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 34, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 39, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 40, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 37, amount * .3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 43, amount * -.3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);

                    startFrame += (int)(speed * 20);
                    addAnimationMeshMovement(animation, 0, amount * .00475f, 0, startFrame, startFrame + duration, true, true);
                    addAnimationBoneMovement(animation, 107, amount * -1.36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * -1.36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * 1.57f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 20);
                    addAnimationMeshMovement(animation, 0, amount * -.00475f, 0, startFrame, startFrame + duration, true, true);
                    addAnimationBoneMovement(animation, 107, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * -1.57f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .5f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, 0, amount * -.2f, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 33, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 34, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 39, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 40, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 37, amount * -.3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 43, amount * .3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);

                    startFrame += (int)(speed * 20);
                    addAnimationMeshMovement(animation, 0, amount * .00475f, 0, startFrame, startFrame + duration, true, true);
                    addAnimationBoneMovement(animation, 107, amount * .36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * -1.36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * -1.36f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * 1.57f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    break;

                case TemplateAnimations.StartWalkUpSteps:
                case TemplateAnimations.StartWalkDownSteps:
                    // Same layout as StartWalk but with larger leg angles, and a larger Y movement
                    // for the down-steps variant.
                    duration = (int)(speed * 25);
                    addAnimationMeshMovement(animation, 0, amount * (templateAnimation == TemplateAnimations.StartWalkUpSteps ? .00475f : .00825f), 0, startFrame, startFrame + duration, true, true);
                    addAnimationBoneMovement(animation, 113, amount * (templateAnimation == TemplateAnimations.StartWalkUpSteps ? -1.2f : -.9f), 0, 0, startFrame, startFrame + duration, true, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * (templateAnimation == TemplateAnimations.StartWalkUpSteps ? -1.2f : -.9f), 0, 0, startFrame, startFrame + duration, true, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * (templateAnimation == TemplateAnimations.StartWalkUpSteps ? 2.25f : 1.6f), 0, 0, startFrame, startFrame + duration, true, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, 0, amount * -.1f, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 33, amount * -.2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 34, amount * -.2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 39, amount * .2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 40, amount * .2f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 37, amount * -.3f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    break;

                case TemplateAnimations.WalkUpSteps:
                case TemplateAnimations.WalkDownSteps:
                    // These follow Walk's four-step layout, but the Y movement is added only in
                    // steps one and three going up, or steps two and four going down, each over
                    // 70% of duration, for a net of ±0.0571 × amount. Leg deltas still sum to
                    // zero, for example bone 113 going up: 1 + 0.3 − 1.3 = 0.
                    duration = (int)(speed * 25);

                    if (templateAnimation == TemplateAnimations.WalkUpSteps)
                        addAnimationMeshMovement(animation, 0, amount * .0285715f, 0, startFrame, startFrame + (int)(duration * .7f), true, true);

                    addAnimationBoneMovement(animation, 113, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? 1f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? 1f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? -2.25f : -1.6f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, 0, amount * .2f, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 33, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 34, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 39, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 40, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 37, amount * .3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 43, amount * -.3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);

                    startFrame += (int)(speed * 20);
                    if (templateAnimation == TemplateAnimations.WalkDownSteps)
                        addAnimationMeshMovement(animation, 0, amount * -.0285715f, 0, startFrame, startFrame + (int)(duration * .7f), true, true);

                    addAnimationBoneMovement(animation, 107, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? -1.3f : -.9f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? -1.3f : -.9f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? 2.25f : 1.6f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? .3f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? .3f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 20);
                    if (templateAnimation == TemplateAnimations.WalkUpSteps)
                        addAnimationMeshMovement(animation, 0, amount * .0285715f, 0, startFrame, startFrame + (int)(duration * .7f), true, true);

                    addAnimationBoneMovement(animation, 107, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? 1f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? 1f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? -2.25f : -1.6f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, 0, amount * -.2f, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 33, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 34, amount * -.4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 39, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 40, amount * .4f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 37, amount * -.3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 43, amount * .3f, 0, 0, startFrame, startFrame + duration * 2, true, true, boneExclusions);

                    startFrame += (int)(speed * 20);
                    if (templateAnimation == TemplateAnimations.WalkDownSteps)
                        addAnimationMeshMovement(animation, 0, amount * -.0285715f, 0, startFrame, startFrame + (int)(duration * .7f), true, true);

                    addAnimationBoneMovement(animation, 107, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? .3f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? .3f : .45f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? -1.3f : -.9f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? -1.3f : -.9f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * (templateAnimation == TemplateAnimations.WalkUpSteps ? 2.25f : 1.6f), 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    break;

                case TemplateAnimations.StartRun:
                    // StartRun has no mesh movement; it only rotates bones over 16 × speed frames.
                    duration = (int)(speed * 16);
                    addAnimationBoneMovement(animation, 4, 0, amount * .2f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, amount * .2f, amount * -.3f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 10, 0, amount * .15f, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 21, amount * -.1f, -.25f, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 27, amount * .6f, .25f, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 35, amount * -1.71f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 37, amount * -2.15f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 41, amount * -1.71f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 43, amount * -2.15f, 0, 0, startFrame, startFrame + duration, true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 107, amount * -.73f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * -.73f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * 1.61f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * -.17f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * -.17f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * .4f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    break;

                case TemplateAnimations.Run:
                    // Run is eight segments spaced (int)(speed × 8) apart, and leg rotations last
                    // (int)(speed × 12), so each overlaps the next. Every bone's deltas sum to
                    // zero over the cycle, for example bone 107: −.35 + .26 + .38 + .27 + .22 +
                    // .37 − .55 − .6 = 0.
                    duration = (int)(speed * 12);
                    // Mesh deltas last speed × 16 frames, spanning two segments, and switch sign
                    // every other segment: +, −, +, −. Bones 4, 10, 21 and 27, and the yaw of bone
                    // 7, run for speed × 32 frames.
                    addAnimationMeshMovement(animation, 0, amount * .006f, 0, startFrame, startFrame + (int)(speed * 16), true, true);
                    addAnimationBoneMovement(animation, 4, 0, amount * -.4f, 0, startFrame, startFrame + (int)(speed * 32), false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, amount * -.05f, 0, 0, startFrame, startFrame + (int)(speed * 16), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 7, 0, amount * .6f, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 10, 0, amount * -.3f, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 21, amount * .7f, 0, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 27, amount * -.7f, 0, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 107, amount * -.35f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * -.35f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * -.37f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .22f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .22f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * .12f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 8);
                    addAnimationBoneMovement(animation, 107, amount * .26f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .26f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * -.45f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .37f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .37f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * .34f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 8);
                    addAnimationMeshMovement(animation, 0, amount * -.006f, 0, startFrame, startFrame + (int)(speed * 16), true, true);
                    addAnimationBoneMovement(animation, 7, amount * .05f, 0, 0, startFrame, startFrame + (int)(speed * 16), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 107, amount * .38f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .38f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * -.69f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * -.55f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * -.55f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * .7f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 8);
                    addAnimationBoneMovement(animation, 107, amount * .27f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .27f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * .3f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * -.6f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * -.6f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * .05f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 8);
                    addAnimationMeshMovement(animation, 0, amount * .006f, 0, startFrame, startFrame + (int)(speed * 16), true, true);
                    addAnimationBoneMovement(animation, 4, 0, amount * .4f, 0, startFrame, startFrame + (int)(speed * 32), false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 7, amount * -.05f, 0, 0, startFrame, startFrame + (int)(speed * 16), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 7, 0, amount * -.6f, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 10, 0, amount * .3f, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 21, amount * -.7f, 0, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 27, amount * .7f, 0, 0, startFrame, startFrame + (int)(speed * 32), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 107, amount * .22f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .22f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * .12f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * -.35f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * -.35f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * -.37f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 8);
                    addAnimationBoneMovement(animation, 107, amount * .37f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * .37f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * .34f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .26f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .26f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * -.45f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 8);
                    addAnimationMeshMovement(animation, 0, amount * -.006f, 0, startFrame, startFrame + (int)(speed * 16), true, true);
                    addAnimationBoneMovement(animation, 7, amount * .05f, 0, 0, startFrame, startFrame + (int)(speed * 16), true, true, boneExclusions);
                    addAnimationBoneMovement(animation, 107, amount * -.55f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * -.55f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * .7f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .38f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .38f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * -.69f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);

                    startFrame += (int)(speed * 8);
                    addAnimationBoneMovement(animation, 107, amount * -.6f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 108, amount * -.6f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 109, amount * .05f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 113, amount * .27f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 114, amount * .27f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    addAnimationBoneMovement(animation, 115, amount * .3f, 0, 0, startFrame, startFrame + duration, false, false, boneExclusions);
                    break;
            }
        }

        /// <summary>
        /// Starts the animation playing.
        /// </summary>
        /// <param name="animation"></param>
        public void startAnimation(int animation, bool resetPosition = false, bool resetBoneRotationsAndShapeKeys = false)
        {
            // Frame 0 is applied right here and the counter is set to 0, so the first Update
            // continues with frame 1.
            currentAnimation = animation;
            animationLoopCounter = 0;

            // The reset covers every bone including the root, unlike resetHumanToStandingPosition,
            // and flags all bones and keys so the next recompute rebuilds the whole mesh.
            if (resetBoneRotationsAndShapeKeys)
            {
                //Set up bones:
                for (int i = 0; i < bones.Length; i++)
                {
                    bones[i].localPitch = 0;
                    bones[i].localYaw = 0;
                    bones[i].localRoll = 0;
                    bones[i].parentsPitch = 0;
                    bones[i].parentsYaw = 0;
                    bones[i].parentsRoll = 0;

                    bones[i].position = bones[i].originalPosition;

                    bones[i].modifiedSinceLastDraw = true;
                }

                //Set up shape key stuff:
                for (int i = 0; i < shapeKeyAmounts.Length; i++)
                {
                    shapeKeyAmounts[i] = 0;
                    shapeKeyChanged[i] = true;
                }
            }

            //Rotate:
            for (int i = 0; i < animations[currentAnimation].animationBoneMovements[0].Count; i++)
                RotateBone(animations[currentAnimation].animationBoneMovements[0][i].boneIndex, animations[currentAnimation].animationBoneMovements[0][i].pitch, animations[currentAnimation].animationBoneMovements[0][i].yaw, animations[currentAnimation].animationBoneMovements[0][i].roll);

            //Shape Keys:
            for (int i = 0; i < animations[currentAnimation].animationShapeKeyMovements[0].Count; i++)
            {
                // Frame-0 shape-key entries are applied in list order, so with duplicates the
                // later value wins. For example, Breathe at speed 0 puts a 0 entry after the peak,
                // leaving key 31 at 0.
                shapeKeyAmounts[animations[currentAnimation].animationShapeKeyMovements[0][i].shapeKeyIndex] = animations[currentAnimation].animationShapeKeyMovements[0][i].amount;
                shapeKeyChanged[animations[currentAnimation].animationShapeKeyMovements[0][i].shapeKeyIndex] = true;
            }

            //Set up humans's position:
            if (resetPosition)
                position = Vector3.Zero;
            // Frame-0 mesh deltas are added after the optional reset, so resetPosition together
            // with a frame-0 offset places the human exactly at that offset.
            for (int i = 0; i < animations[currentAnimation].animationMeshMovements[0].Count; i++)
            {
                position.X += animations[currentAnimation].animationMeshMovements[0][i].X;
                position.Y += animations[currentAnimation].animationMeshMovements[0][i].Y;
                position.Z += animations[currentAnimation].animationMeshMovements[0][i].Z;
            }

            //Position child models:
            positionChildModels();
        }

        public bool isAnimating()
        {
            // A paused animation is stored as a negative index, so this also reports false while
            // paused, as well as when nothing plays or the human is inactive.
            return active && currentAnimation >= 0;
        }

        #endregion

        #region child models

        /// <summary>
        /// Sets the human's child models in the proper spot to interact with the human.
        /// Also rotates and positions the bones properly.
        /// </summary>
        public void positionChildModels()
        {
            // Refreshes the root matrix from its local angles alone and clears the root's flag, so
            // Draw does not rebuild it. Because of this, the world matrix and moveRealTime see the
            // new facing right after any real-time call.
            if (bones[rootBone].modifiedSinceLastDraw)
            {
                // Matrix.CreateFromYawPitchRoll takes yaw first, so the arguments are reordered
                // from the pitch, yaw, roll fields.
                bones[rootBone].rotationMatrix = Matrix.CreateFromYawPitchRoll(bones[rootBone].localYaw, bones[rootBone].localPitch, bones[rootBone].localRoll);
                bones[rootBone].modifiedSinceLastDraw = false;
            }

            for (int i = 0; i < childModels.Count; i++)
            {
                if (childModels[i].active)
                {
                    // Sets the child's offset translation to minus the bone's bind position and
                    // passes the bone's full angles to its rotate method. Its world becomes the
                    // bone's current position followed by the root rotation and the human's
                    // translation, the same order as the human's own world matrix.
                    GameModelManager.models[childModels[i].modelIndex].offsetPositionMatrix.Translation = -bones[childModels[i].parentBone].originalPosition;
                    GameModelManager.models[childModels[i].modelIndex].rotate(bones[childModels[i].parentBone].parentsPitch + bones[childModels[i].parentBone].localPitch, bones[childModels[i].parentBone].parentsYaw + bones[childModels[i].parentBone].localYaw, bones[childModels[i].parentBone].parentsRoll + bones[childModels[i].parentBone].localRoll);
                    GameModelManager.models[childModels[i].modelIndex].world = Matrix.CreateTranslation(bones[childModels[i].parentBone].position) * bones[rootBone].rotationMatrix * Matrix.CreateTranslation(position);
                }
            }
        }

        /// <summary>
        /// Attaches a model to the human, and returns its reference.
        /// Should only be called from loading screen.
        /// </summary>
        public int addChildModel(int modelIndex, int parentBone, bool defaultsToActive)
        {
            // Returns the child's index in childModels, which activateChildModel and
            // deactivateChildModel take; the child starts inactive.
            childModels.Add(new ChildModel(modelIndex, parentBone, defaultsToActive));
            return childModels.Count - 1;
        }
        
        /// <summary>
        /// Draws the child model at its parent bone.
        /// </summary>
        public void activateChildModel(int childIndex)
        {
            GameModelManager.activateModel(childModels[childIndex].modelIndex);
            // ChildModel is a struct and the List indexer returns a copy, so the flag is set on a
            // local copy and written back.
            ChildModel childModel = childModels[childIndex];
            childModel.active = true;
            childModels[childIndex] = childModel;
        }

        /// <summary>
        /// Stops positioning the child model with the human.
        /// </summary>
        /// <param name="hideModelToo">
        /// If this is true, the model is deactivated too.
        /// If this is false, the model stays at its last position.
        /// </param>
        public void deactivateChildModel(int childIndex, bool hideModelToo)
        {
            // Without hideModelToo, the model stays active in GameModelManager but stops following
            // the bones, so it stays where positionChildModels last put it.
            if (hideModelToo)
                GameModelManager.deactivateModel(childModels[childIndex].modelIndex);

            ChildModel childModel = childModels[childIndex];
            childModel.active = false;
            childModels[childIndex] = childModel;
        }

        #endregion

        #region activation & deactivation

        public void activate()
        {
            // Positioning right after activation places the newly shown child models before the
            // next Update runs.
            changeActiveStatus(true);
            positionChildModels();
        }
        public void deactivate()
        {
            changeActiveStatus(false);
        }

        void changeActiveStatus(bool newStatus)
        {
            active = newStatus;
            // Makes the next Draw that may recompute run its recompute even if
            // skipChecksForNextDrawCall is set.
            overrideSkipChecksForNextDrawCall = newStatus;

            for (int i = 0; i < childModels.Count; i++)
            {
                // On activation only children with defaultsToActive are shown. Every other child,
                // and every child on deactivation, is deactivated in GameModelManager, whatever
                // earlier activateChildModel calls did.
                if (newStatus && childModels[i].defaultsToActive)
                {
                    GameModelManager.activateModel(childModels[i].modelIndex);

                    ChildModel childModel = childModels[i];
                    childModel.active = true;
                    childModels[i] = childModel;
                }
                else
                {
                    GameModelManager.deactivateModel(childModels[i].modelIndex);

                    ChildModel childModel = childModels[i];
                    childModel.active = false;
                    childModels[i] = childModel;
                }
            }
        }

        /// <summary>
        /// Halts an animation in progress.
        /// </summary>
        public void pauseAnimation()
        {
            // Pausing subtracts one million from the index, so 3 becomes −999,997, which is below
            // −500,000 and is not played. A value already below −500,000, including int.MinValue
            // for no animation, is left alone, so pausing twice changes nothing more.
            if (currentAnimation > -500000)
                currentAnimation -= 1000000;
        }

        /// <summary>
        /// Continues a paused animation from where it was left off.
        /// </summary>
        public void unpauseAnimation()
        {
            // Adds the million back, restoring the same index with animationLoopCounter untouched.
            // With no animation, int.MinValue + 1,000,000 stays far below zero, so still nothing
            // plays.
            if (currentAnimation < -500000)
                currentAnimation += 1000000;
        }

        #endregion

        #region real time story transitions stuff

        /// <summary>
        /// Bone and mesh transitions are added during the update phase by calling addBone/MeshTransitionRealTime().
        /// This is used for transitions that aren't spread out on several frames like regular animation bone transitions.
        /// </summary>
        public void clearBoneAndMeshMovementTransitionsRealTime()
        {
            // Emptying the queues leaves the bones at whatever partial angles they have reached so
            // far.
            liveBoneMovements.Clear();
            liveBoneMovementsFrameCounterStart.Clear();
            liveBoneMovementsFrameCounterEnd.Clear();

            liveMeshMovements.Clear();
            liveMeshMovementsFrameCounter.Clear();
        }

        public bool ongoingRealTimeTransitions()
        {
            // True while any live entry is queued, including bone entries that have not started
            // yet, or have ended but have not yet been removed by Update.
            return liveBoneMovements.Count > 0 || liveMeshMovements.Count > 0;
        }

        /// <summary>
        /// Should only be called when drawing story transitions:
        /// </summary>
        public void addBoneRotationTransitionRealTime(byte boneIndex, float? pitch, float? yaw, float? roll, int frameCount, bool checkForOverwrites = true)
        {
            //If this bone is already set do to rotate, delete its previous setting:
            if (checkForOverwrites)
            {
                // Every queued entry for this bone is removed, and the scan restarts after each
                // removal, so the new target replaces any earlier one instead of adding to it.
                bool removedEntry = true;
                while (removedEntry)
                {
                    removedEntry = false;
                    for (int i = 0; i < liveBoneMovements.Count; i++)
                    {
                        if (liveBoneMovements[i].boneIndex == boneIndex)
                        {
                            liveBoneMovements.RemoveAt(i);
                            liveBoneMovementsFrameCounterStart.RemoveAt(i);
                            liveBoneMovementsFrameCounterEnd.RemoveAt(i);
                            removedEntry = true;
                            break;
                        }
                    }
                }
            }

            //Add new data:
            AnimationBoneMovement animationBoneMovement;
            animationBoneMovement.boneIndex = boneIndex;
            // Targets are absolute local angles. The wrapped difference from the current local
            // angle is split evenly over frameCount updates; for example, local pitch 0.2 and
            // target 0.5 over 3 frames gives 0.1 per update. A null angle contributes no change.
            animationBoneMovement.pitch = pitch == null ? 0 : MathHelper.WrapAngle(pitch.Value - bones[boneIndex].localPitch) / frameCount;
            animationBoneMovement.yaw = yaw == null ? 0 : MathHelper.WrapAngle(yaw.Value - bones[boneIndex].localYaw) / frameCount;
            animationBoneMovement.roll = roll == null ? 0 : MathHelper.WrapAngle(roll.Value - bones[boneIndex].localRoll) / frameCount;
            liveBoneMovements.Add(animationBoneMovement);
            // The entry runs from the next counter value through current + frameCount, which is
            // frameCount values in all.
            liveBoneMovementsFrameCounterStart.Add(Game1.globalAnimationLoopCounter + 1);
            liveBoneMovementsFrameCounterEnd.Add(Game1.globalAnimationLoopCounter + frameCount);
        }

        /// <summary>
        /// Animate a mesh's position.
        /// </summary>
        public void addMeshPositionTransitionRealTime(float? X, float? Y, float? Z, int frameCount)
        {
            float previousX = 0, previousY = 0, previousZ = 0;
            // Frames 1 to frameCount are queued, each as a delta. The target is measured from
            // position at the time of the call, and the motion eases out only.
            for (int i = 1; i <= frameCount; i++)
            {
                //Calculate x,y,z movement averages based on this and last frame:
                AnimationMeshMovement animationMeshMovement = new AnimationMeshMovement();
                float newX = X == null ? 0 : UsefulStuff.transition(0, frameCount, i, false, true, X.Value - position.X),
                    newY = Y == null ? 0 : UsefulStuff.transition(0, frameCount, i, false, true, Y.Value - position.Y),
                    newZ = Z == null ? 0 : UsefulStuff.transition(0, frameCount, i, false, true, Z.Value - position.Z);
                // Taking the difference between consecutive running totals makes the queued deltas
                // add up to the last total that transition returns.
                animationMeshMovement.X = newX - previousX;
                animationMeshMovement.Y = newY - previousY;
                animationMeshMovement.Z = newZ - previousZ;
                previousX = newX;
                previousY = newY;
                previousZ = newZ;

                //Add new x,y,z movement:
                liveMeshMovements.Add(animationMeshMovement);
                // Each delta is scheduled on its own future counter value, from current + 1
                // through current + frameCount, for Update to apply once.
                liveMeshMovementsFrameCounter.Add(Game1.globalAnimationLoopCounter + i);
            }
        }

        public void positionRealTime(float? x = null, float? y = null, float? z = null)
        {
            // Each given coordinate is set outright and a null one keeps its value; child models
            // are repositioned at once.
            if (x.HasValue)
                position.X = x.Value;
            if (y.HasValue)
                position.Y = y.Value;
            if (z.HasValue)
                position.Z = z.Value;

            positionChildModels();
        }

        public void translateRealTime(float X, float Y, float Z)
        {
            // Moves in world axes, unlike moveRealTime.
            position.X += X;
            position.Y += Y;
            position.Z += Z;

            positionChildModels();
        }

        public void moveRealTime(float X, float Y, float Z)
        {
            // The delta is turned by the root rotation matrix, so it is relative to the human's
            // facing. For example, with the root unrotated, (0, 0, 1) adds exactly (0, 0, 1) to
            // position.
            position += (Matrix.CreateTranslation(X, Y, Z) * bones[rootBone].rotationMatrix).Translation;

            positionChildModels();
        }

        public void rotateRealTime(float? pitch, float? yaw, float? roll)
        {
            // Sets absolute root angles by passing target minus current as the delta, which
            // RotateBone then wraps. A null axis passes 0 and keeps its angle.
            RotateBone(rootBone, pitch == null ? 0 : pitch.Value - bones[rootBone].localPitch, yaw == null ? 0 : yaw.Value - bones[rootBone].localYaw, roll == null ? 0 : roll.Value - bones[rootBone].localRoll);

            positionChildModels();
        }

        public void turnRealTime(float pitch, float yaw, float roll)
        {
            // Adds relative angles to the root. Because it is the root, no other bone moves, and
            // the turn shows up through the world matrix.
            RotateBone(rootBone, pitch, yaw, roll);

            positionChildModels();
        }

        #endregion

        #region getters

        /// <summary>
        /// Returns the model's pitch. 
        /// Radians counterclockwise around the right of the model. 
        /// </summary>
        public float getPitch()
        {
            // The root's local angles, which rotateRealTime and turnRealTime change, serve as the
            // human's facing.
            return bones[rootBone].localPitch;
        }

        /// <summary>
        /// Returns the model's yaw. 
        /// Radians counterclockwise around the top of the model. 
        /// </summary>
        public float getYaw()
        {
            return bones[rootBone].localYaw;
        }

        /// <summary>
        /// Returns the model's roll. 
        /// Radians counterclockwise around the front of the model. 
        /// </summary>
        public float getRoll()
        {
            return bones[rootBone].localRoll;
        }

        #endregion

        #region misc

        /// <summary>
        /// Deactivates all humans.
        /// </summary>
        public static void deactivateAllHumans()
        {
            // allHumans holds every Human constructed, because the constructor adds each one.
            for (int i = 0; i < allHumans.Count; i++)
                allHumans[i].deactivate();
        }

        /// <summary>
        /// Puts the human back into its standing pose at once.
        /// </summary>
        public void resetHumanToStandingPosition(bool resetRootRotation)
        {
            // Zeroes every bone, keeping the root's angles unless resetRootRotation is set, and
            // returns positions to the bind pose. All zeroed bones are flagged, so the next
            // recompute rebuilds every vertex weighted to one of them.
            for (int i = 0; i < bones.Length; i++)
            {
                if (i != rootBone || resetRootRotation)
                {
                    bones[i].localPitch = 0;
                    bones[i].localYaw = 0;
                    bones[i].localRoll = 0;
                    bones[i].parentsPitch = 0;
                    bones[i].parentsYaw = 0;
                    bones[i].parentsRoll = 0;

                    bones[i].position = bones[i].originalPosition;

                    bones[i].modifiedSinceLastDraw = true;
                }
            }

            // Because the angles were just zeroed, these deltas become the standing pose's
            // absolute local angles, and RotateBone moves each bone's descendants along.
            RotateBone(33, 0f, 0f, MathHelper.WrapAngle(-1.45f));
            RotateBone(34, 0f, 0f, MathHelper.WrapAngle(-1.45f));
            RotateBone(37, 0f, 0f, MathHelper.WrapAngle(-.05f));
            RotateBone(39, 0f, 0f, MathHelper.WrapAngle(1.45f));
            RotateBone(40, 0f, 0f, MathHelper.WrapAngle(1.45f));
            RotateBone(43, 0f, 0f, MathHelper.WrapAngle(.05f));
            RotateBone(67, 0f, 0f, MathHelper.WrapAngle(-.19f));
            RotateBone(70, 0f, 0f, MathHelper.WrapAngle(-.2f));
            RotateBone(71, 0f, 0f, MathHelper.WrapAngle(-.21f));
            RotateBone(72, 0f, 0f, MathHelper.WrapAngle(-.21f));
            RotateBone(73, 0f, 0f, MathHelper.WrapAngle(-.19f));
            RotateBone(74, 0f, 0f, MathHelper.WrapAngle(-.19f));
            RotateBone(75, 0f, 0f, MathHelper.WrapAngle(-.18f));
            RotateBone(76, 0f, 0f, MathHelper.WrapAngle(-.19f));
            RotateBone(77, 0f, 0f, MathHelper.WrapAngle(-.19f));
            RotateBone(78, 0f, 0f, MathHelper.WrapAngle(-.2f));
            RotateBone(79, 0f, 0f, MathHelper.WrapAngle(-.19f));
            RotateBone(80, 0f, 0f, MathHelper.WrapAngle(-.19f));
            RotateBone(81, 0f, 0f, MathHelper.WrapAngle(-.21f));
            RotateBone(84, 0f, 0f, MathHelper.WrapAngle(-.21f));
            RotateBone(85, 0f, 0f, MathHelper.WrapAngle(.19f));
            RotateBone(86, 0f, 0f, MathHelper.WrapAngle(.22f));
            RotateBone(87, 0f, 0f, MathHelper.WrapAngle(.21f));
            RotateBone(88, 0f, 0f, MathHelper.WrapAngle(.2f));
            RotateBone(89, 0f, 0f, MathHelper.WrapAngle(.2f));
            RotateBone(90, 0f, 0f, MathHelper.WrapAngle(.2f));
            RotateBone(91, 0f, 0f, MathHelper.WrapAngle(.21f));
            RotateBone(92, 0f, 0f, MathHelper.WrapAngle(.2f));
            RotateBone(93, 0f, 0f, MathHelper.WrapAngle(.19f));
            RotateBone(94, 0f, 0f, MathHelper.WrapAngle(.21f));
            RotateBone(95, 0f, 0f, MathHelper.WrapAngle(.18f));
            RotateBone(96, 0f, 0f, MathHelper.WrapAngle(.22f));
            RotateBone(165, .08f, -.025f, 0);
            RotateBone(166, -.025f, 0, 0);
            RotateBone(167, .08f, -.025f, 0);
            RotateBone(168, -.025f, 0, 0);

            //Set up shape key stuff:
            for (int i = 0; i < shapeKeyAmounts.Length; i++)
                shapeKeyAmounts[i] = 0;

            // Shape keys were zeroed without setting their changed flags. Their offsets still drop
            // out as vertices are re-skinned, because those vertices' bones were flagged above.
            positionChildModels();
        }

        public void transitionHumanToStandingPosition(int frameCount, bool resetRootRotation)
        {
            // Clearing first lets every call below pass checkForOverwrites false, since no earlier
            // entry for any bone remains.
            clearBoneAndMeshMovementTransitionsRealTime();

            // Every bone except the root, unless resetRootRotation is set, gets a live entry
            // toward its standing angles. Shape keys afterwards drop to 0 at once rather than over
            // frameCount.
            for (int i = 0; i < bones.Length; i++)
            {
                if (i != rootBone || resetRootRotation)
                {
                    // The targets for the listed bones equal the local angles that
                    // resetHumanToStandingPosition leaves, so both methods end in the same pose.
                    switch (i)
                    {
                        case 33:
                        case 34:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(-1.45f), frameCount, false);
                            break;
                        case 37:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(-.05f), frameCount, false);
                            break;
                        case 39:
                        case 40:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(1.45f), frameCount, false);
                            break;
                        case 43:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(.05f), frameCount, false);
                            break;
                        case 67:
                        case 73:
                        case 74:
                        case 76:
                        case 77:
                        case 79:
                        case 80:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(-.19f), frameCount, false);
                            break;
                        case 70:
                        case 78:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(-.2f), frameCount, false);
                            break;
                        case 71:
                        case 72:
                        case 81:
                        case 84:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(-.21f), frameCount, false);
                            break;
                        case 75:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(-.18f), frameCount, false);
                            break;
                        case 85:
                        case 93:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(.19f), frameCount, false);
                            break;
                        case 86:
                        case 96:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(.22f), frameCount, false);
                            break;
                        case 87:
                        case 91:
                        case 94:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(.21f), frameCount, false);
                            break;
                        case 88:
                        case 89:
                        case 90:
                        case 92:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(.2f), frameCount, false);
                            break;
                        case 95:
                            addBoneRotationTransitionRealTime((byte)i, 0f, 0f, MathHelper.WrapAngle(.18f), frameCount, false);
                            break;
                        case 165:
                        case 167:
                            addBoneRotationTransitionRealTime((byte)i, .08f, -.025f, 0f, frameCount, false);
                            break;
                        case 166:
                        case 168:
                            addBoneRotationTransitionRealTime((byte)i, -.025f, 0f, 0f, frameCount, false);
                            break;
                        default:
                            // Bones outside the standing list are queued only when one of their
                            // local angles is non-zero, with zero as their target.
                            if (bones[i].localPitch != 0 || bones[i].localYaw != 0 || bones[i].localRoll != 0)
                                addBoneRotationTransitionRealTime((byte)i, 0, 0, 0, frameCount, false);
                            break;
                    }
                }
            }

            //Set up shape key stuff:
            for (int i = 0; i < shapeKeyAmounts.Length; i++)
                shapeKeyAmounts[i] = 0;
        }

        public void setAlphaForNextDrawCall(float alpha)
        {
            // Active child models get the same value through their own alphaForNextDrawCall field.
            // The human's own value resets after its next 3D pass.
            alphaForNextDrawCall = alpha;
            for (int i = 0; i < childModels.Count; i++)
            {
                if (childModels[i].active)
                    GameModelManager.models[childModels[i].modelIndex].alphaForNextDrawCall = alpha;
            }
        }

        #endregion
    }
}
