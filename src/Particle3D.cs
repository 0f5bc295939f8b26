/*
 * Holds one particle as a quad of six vertices that callers read directly, built from per-type
 * tables that the static constructor fills once. resetParticle places the quad at a position,
 * picks a texture cell for its type and sets the starting alpha. update is then called repeatedly
 * to move the quad, fade it, grow it where the type has a growth rate, and clear active once the
 * alpha would reach zero. The ParticleType integer indexes every per-type table, so each table
 * needs one entry per enum member, in enum order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlackstonePartI
{
    public class Particle3D
    {
        //------------------------------------------------------------------
        // Vertex declaration

        public struct ParticleVertexDeclaration
        {
            /// <summary>
            /// Field order and sizes must match the byte offsets in particleVertexDeclaration: 12
            /// bytes of position, 8 of texture coordinates, 4 of colour, then the centre at offset
            /// 24.
            /// </summary>
            public Vector3 position;
            public Vector2 textureCoordinates;
            public Color colour;
            /// <summary>
            /// Every vertex of a quad holds the same centre, which update uses as the origin when
            /// the quad grows.
            /// </summary>
            public Vector3 centrePosition;
        }

        //------------------------------------------------------------------
        // Fixed properties

        public static readonly VertexDeclaration particleVertexDeclaration;

        private static readonly Vector3[] fixedVertexPositions;
        private static readonly Vector2[] fixedTextureCoordinates;
        private static readonly float[] scale;
        private static readonly float[] scaleMultiplierIncrease;
        private static readonly float[] alpha;
        private static readonly float[] alphaChange;
        private static readonly Vector3[] positionChange;
        private static readonly Vector3[] randomPositionChange;
        private static readonly float[] textureScale;
        private static readonly Vector2[] textureCoordinatesOffset;

        //------------------------------------------------------------------
        // Vertices

        public ParticleVertexDeclaration[] vertices = new ParticleVertexDeclaration[fixedVertexPositions.Length];

        //------------------------------------------------------------------
        // Misc

        public bool active;
        public ParticleType particleType;
        private int particleTypeInteger;
        /// <summary>
        /// Alpha is kept as a float so slow fades such as Smoke's -0.2 per update accumulate;
        /// stepping the vertex byte directly would truncate each step to a whole unit.
        /// </summary>
        private float alphaFloat;
        /// <summary>
        /// Drift velocity that collects random steps across updates; resetParticle sets it back to
        /// zero.
        /// </summary>
        private Vector3 randomMovement;
        private float particleScale;

        //------------------------------------------------------------------
        // Particle types

        public enum ParticleType
        {
            Smoke,
            Fire,
            BlueSpark,
            Arrow
        }

        //------------------------------------------------------------------
        // Static constructor

        static Particle3D()
        {
            VertexElement[] elements = new VertexElement[4];
            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
            elements[1] = new VertexElement(12, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0);
            elements[2] = new VertexElement(20, VertexElementFormat.Color, VertexElementUsage.Color, 0);
            // The centre is declared as a second Position usage, index 1, so it stays distinct
            // from the corner position at index 0.
            elements[3] = new VertexElement(24, VertexElementFormat.Vector3, VertexElementUsage.Position, 1);
            particleVertexDeclaration = new VertexDeclaration(elements);

            // Two triangles covering a square from -1 to 1 in X and Y, so with scale 0.1 and
            // particleScale 1 the quad is 0.2 units wide.
            fixedVertexPositions = new Vector3[]
            {
                new Vector3(-1, -1, 0),
                new Vector3(-1, 1, 0),
                new Vector3(1, -1, 0),
                new Vector3(-1, 1, 0),
                new Vector3(1, 1, 0),
                new Vector3(1, -1, 0)
            };

            // Pairs one to one with the corners above, mapping the square onto a unit texture area
            // that resetParticle shrinks and offsets.
            fixedTextureCoordinates = new Vector2[]
            {
                new Vector2(0, 0),
                new Vector2(0, 1),
                new Vector2(1, 0),
                new Vector2(0, 1),
                new Vector2(1, 1),
                new Vector2(1, 0)
            };

            // This and the tables below are indexed by the ParticleType integer: Smoke, Fire,
            // BlueSpark, Arrow.
            scale = new float[] { 0.1f, 0.1f, 0.05f, 0.06f };
            scaleMultiplierIncrease = new float[] { 0, 0, 0, 0.002f };
            // Starting alpha on the byte scale and the amount added per update. Fire starts at 64
            // and loses 2 per update, so after 31 updates alpha is 2 and the 32nd update
            // deactivates it.
            alpha = new float[] { 64, 64, 48, 128 };
            alphaChange = new float[] { -0.2f, -2, -0.5f, -1 };

            positionChange = new Vector3[]
            {
                new Vector3(0, 0.002f, 0),
                new Vector3(0, 0.002f, 0),
                new Vector3(0, 0.0003f, 0),
                new Vector3(0, -0.0016f, 0)
            };

            // Bounds of the random step added to the drift velocity each update; a zero component
            // skips the random draw on that axis.
            randomPositionChange = new Vector3[]
            {
                new Vector3(0.0002f, 0, 0.0002f),
                Vector3.Zero,
                new Vector3(0.00005f, 0, 0.00005f),
                Vector3.Zero
            };

            textureScale = new float[] { 0.125f, 0.25f, 0.25f, 0.25f };

            textureCoordinatesOffset = new Vector2[]
            {
                Vector2.Zero,
                new Vector2(0.5f, 0),
                Vector2.Zero,
                new Vector2(0, 0.5f)
            };
        }

        //------------------------------------------------------------------
        // Public constructor

        public Particle3D()
        {
            // Only alpha changes later, so the white RGB set here lasts for the particle's whole
            // life.
            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].colour = Color.White;
            }
        }

        //------------------------------------------------------------------
        // Reset particle

        public void resetParticle(ParticleType particleType, Vector3 position, float particleScale)
        {
            active = true;
            this.particleType = particleType;
            this.particleScale = particleScale;
            particleTypeInteger = (int)particleType;

            randomMovement = Vector3.Zero;

            alphaFloat = alpha[particleTypeInteger];

            Vector2 textureOffset = Vector2.Zero;

            // Smoke, Fire and BlueSpark pick a random cell in their own region of the texture,
            // moving in steps equal to the cell size in textureScale: 0.125 for Smoke, 0.25 for
            // the others.
            switch (particleType)
            {
                case ParticleType.Smoke:
                    textureOffset.X = UsefulStuff.random.Next(4) * 0.125f;
                    textureOffset.Y = UsefulStuff.random.Next(4) * 0.125f;
                    break;
                case ParticleType.Fire:
                    textureOffset.X = UsefulStuff.random.Next(2) * 0.25f + 0.5f;
                    textureOffset.Y = UsefulStuff.random.Next(2) * 0.25f;
                    break;
                case ParticleType.BlueSpark:
                    textureOffset.X = UsefulStuff.random.Next(2) * 0.25f + 0.25f;
                    textureOffset.Y = UsefulStuff.random.Next(2) * 0.25f + 0.5f;
                    break;
                default:
                    // Arrow takes its fixed table offset, (0, 0.5).
                    textureOffset = textureCoordinatesOffset[particleTypeInteger];
                    break;
            }

            for (int i = 0; i < vertices.Length; i++)
            {
                // Corner scaled by type size and caller scale, then moved to position; a Smoke
                // corner (1, 1, 0) with particleScale 2 lands 0.2 right and 0.2 up from position.
                vertices[i].position = fixedVertexPositions[i] * scale[particleTypeInteger] * particleScale + position;
                vertices[i].colour.A = (byte)alpha[particleTypeInteger];
                vertices[i].textureCoordinates = fixedTextureCoordinates[i] * textureScale[particleTypeInteger] + textureOffset;
                vertices[i].centrePosition = position;
            }
        }

        //------------------------------------------------------------------
        // Update

        public void update()
        {
            // Tests the truncated byte alpha of vertex 0, which all vertices share. Smoke starts
            // at 64 and loses 0.2, so its byte reaches 0 after about 316 updates and the next
            // update deactivates it.
            if (vertices[0].colour.A + alphaChange[particleTypeInteger] <= 0)
            {
                active = false;
                return;
            }

            if (randomPositionChange[particleTypeInteger].X != 0)
            {
                // NextDouble is scaled to twice the bound and shifted down by the bound, centring
                // the step on zero. The step is added to the velocity, so the drift speed itself
                // does a random walk.
                randomMovement.X += (float)(UsefulStuff.random.NextDouble() * randomPositionChange[particleTypeInteger].X * 2) - randomPositionChange[particleTypeInteger].X;
            }

            if (randomPositionChange[particleTypeInteger].Y != 0)
            {
                randomMovement.Y += (float)(UsefulStuff.random.NextDouble() * randomPositionChange[particleTypeInteger].Y * 2) - randomPositionChange[particleTypeInteger].Y;
            }

            if (randomPositionChange[particleTypeInteger].Z != 0)
            {
                randomMovement.Z += (float)(UsefulStuff.random.NextDouble() * randomPositionChange[particleTypeInteger].Z * 2) - randomPositionChange[particleTypeInteger].Z;
            }

            // Both the fixed drift and the random velocity scale with particleScale, so a larger
            // particle moves proportionally further per update.
            Vector3 movement = (positionChange[particleTypeInteger] + randomMovement) * particleScale;

            alphaFloat += alphaChange[particleTypeInteger];

            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].centrePosition += movement;
                vertices[i].position += movement;

                // Only Arrow has a growth rate. Moving both points first leaves each corner's
                // offset from the centre unchanged, so every update multiplies that offset by
                // 1.002, about 1.22 after 100 updates.
                if (scaleMultiplierIncrease[particleTypeInteger] != 0)
                {
                    vertices[i].position += (vertices[i].position - vertices[i].centrePosition) * scaleMultiplierIncrease[particleTypeInteger];
                }

                vertices[i].colour.A = (byte)alphaFloat;
            }
        }
    }
}
