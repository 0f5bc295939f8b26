using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlackstonePartI
{
#if WINDOWS || XBOX
    static class Program
    {
        public static Game1 game;

        static void Main(string[] args)
        {
            game = new Game1();
            game.Run();
        }
    }
#endif
}
