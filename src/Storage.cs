/*
 * Saves and loads one data object through the XNA storage device APIs, as a state machine advanced
 * by Update and by asynchronous callbacks. resetStorage starts device selection, and showSelector
 * takes the chosen device and opens the container for performLoad. performLoad decodes the file
 * into a new instance of dataType and hands it to loadFunction. save opens the container for
 * performSave, which encodes the public fields of the object from saveFunction into a compact byte
 * layout. Failures set error states that Update turns into message boxes, whose answers retry,
 * disable saving or cancel, while Draw shows a disk icon during pending work.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Reflection;

namespace BlackstonePartI
{
    public class Storage : DrawableGameComponent
    {
        /// <summary>
        /// loadFunction receives each decoded or freshly created data object; saveFunction supplies
        /// the object whose fields are written.
        /// </summary>
        public delegate void LoadFunctionDelegate(object o);
        public delegate object SaveFunctionDelegate();
        /// <summary>
        /// Idle is the only state in which save starts work; ErrorMessageShown holds the machine
        /// still until a message box callback sets Idle.
        /// </summary>
        public enum StorageDeviceState
        {
            SelectStorageDevice, SelectingStorageDevice, SelectStorageDeviceError, Loading,
            LoadError, Saving, SaveError, Idle, ErrorMessageShown
        }

        Game game;
        StorageDevice storageDevice = null;
        string filename;
        /// <summary>
        /// Static, so choosing Disable Saving in any instance stops every Storage instance.
        /// </summary>
        public static bool disableSaving;
        PlayerIndex? playerIndex = null;
        bool active;
        public StorageDeviceState storageDeviceState = StorageDeviceState.Idle;
        static Texture2D diskImage;
        /// <summary>
        /// Must have a constructor taking one bool, because decoding and every new-game path call
        /// CreateInstance with the argument true.
        /// </summary>
        Type dataType;
        byte[] dataAsByteArray;
        /// <summary>
        /// Encoding and decoding both walk this same array, which keeps the byte order of the file
        /// matched to the field order.
        /// </summary>
        FieldInfo[] structureFields;
        LoadFunctionDelegate loadFunction;
        SaveFunctionDelegate saveFunction;
        /// <summary>
        /// Static, so at most one disk icon is drawn per frame however many instances exist; Update
        /// clears it each frame.
        /// </summary>
        static bool diskIconDrawnThisFrame;

        public Storage(Game game, PlayerIndex? playerIndex, Type dataType, string filename, LoadFunctionDelegate loadFunction,
            SaveFunctionDelegate saveFunction) : base(game)
        {
            this.game = game;
            this.playerIndex = playerIndex;
            this.filename = filename;
            this.dataType = dataType;
            this.loadFunction = loadFunction;
            this.saveFunction = saveFunction;
            structureFields = dataType.GetFields();

            // The texture is loaded once and shared by all instances.
            if (diskImage == null)
                diskImage = game.Content.Load<Texture2D>("images\\fixed\\disk");

            DrawOrder = 101;
        }
        
        /// <summary>
        /// Does nothing once saving is disabled; otherwise the next Update opens the device
        /// selector, which leads on to a load.
        /// </summary>
        public void resetStorage()
        {
            if (!disableSaving)
            {
                active = true;
                storageDeviceState = StorageDeviceState.SelectStorageDevice;
            }
        }

        public void save()
        {
            // Only an Idle, enabled instance saves; before any device is selected storageDevice is
            // null, so the call throws and the state becomes SaveError.
            if (!disableSaving && storageDeviceState == StorageDeviceState.Idle)
            {
                storageDeviceState = StorageDeviceState.Saving;
                try
                {
                    storageDevice.BeginOpenContainer("Blackstone Part I", new AsyncCallback(performSave), null);
                }
                catch
                {
                    storageDeviceState = StorageDeviceState.SaveError;
                }
            }
        }

        void performSave(IAsyncResult result)
        {
            Stream stream = null;
            StorageContainer container = null;

            try
            {
                // Open the file
                // The container is ended before the data is serialized, so a failure there still
                // disposes it below.
                container = storageDevice.EndOpenContainer(result);
                putDataStructureInByteArray();
                // FileMode.Create replaces any existing file, so the whole encoded object is
                // written fresh each time.
                stream = container.OpenFile(filename, FileMode.Create);

                stream.Write(dataAsByteArray, 0, dataAsByteArray.Length);
                stream.Close();
    
                storageDeviceState = StorageDeviceState.Idle;
            }
            catch
            {
                storageDeviceState = StorageDeviceState.SaveError;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (container != null)
                    container.Dispose();
            }
        }

        /// <summary>
        /// Runs as the container callback after selection; every path through it calls loadFunction
        /// once, with either decoded data or a fresh instance.
        /// </summary>
        void performLoad(IAsyncResult result)
        {
            Stream stream = null;
            StorageContainer container = null;

            try
            {
                // Open the file
                container = storageDevice.EndOpenContainer(result);
                if (container.FileExists(filename))
                {
                    stream = container.OpenFile(filename, FileMode.OpenOrCreate, FileAccess.Read);
                    // The whole file is read into memory at once, because decoding walks the array
                    // by position.
                    dataAsByteArray = new byte[stream.Length];
                    stream.Read(dataAsByteArray, 0, dataAsByteArray.Length);
                    putByteArrayIntoDataStructure();
                }
                else
                {
                    // If the container exists but the file isn't there, start new game
                    loadFunction(Activator.CreateInstance(dataType, new object[] { true }));
                }

                storageDeviceState = StorageDeviceState.Idle;
            }
            catch
            {
                // A fresh instance is still handed over so the game has data even when loading
                // fails, and LoadError makes the next Update show the load error box.
                loadFunction(Activator.CreateInstance(dataType, new object[] { true }));
                storageDeviceState = StorageDeviceState.LoadError;
            }
            finally
            {
                // Close the file so the user can pull out the device
                if (stream != null)
                    stream.Close();
                if (container != null)
                    container.Dispose();
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Cleared at the start of each Update so the Draw calls that follow can draw the icon
            // once again.
            diskIconDrawnThisFrame = false;

            // Nothing advances while the Guide is visible, so a state waiting for a message box
            // stays put until it closes.
            if (Guide.IsVisible || !active || disableSaving ||
                Game1.gameState == Game1.GameState.NotYetLoaded || Game1.gameState == Game1.GameState.LoadingContent)
                return;

            if (storageDeviceState == StorageDeviceState.SelectStorageDevice)
            {
                // The state moves on before the asynchronous call so later Updates don't open a
                // second selector; if the call throws, the state goes back so the next Update
                // retries.
                storageDeviceState = StorageDeviceState.SelectingStorageDevice;

                try
                {
                    if (playerIndex == null)
                        StorageDevice.BeginShowSelector(new AsyncCallback(showSelector), null);
                    else
                        StorageDevice.BeginShowSelector((PlayerIndex)playerIndex, new AsyncCallback(showSelector), null);
                }
                catch
                {
                    storageDeviceState = StorageDeviceState.SelectStorageDevice;
                    return;
                }
            }
            else if (storageDeviceState == StorageDeviceState.SelectStorageDeviceError)
            {
                // ErrorMessageShown is set first so the box opens only once; if opening it throws,
                // the error state is restored and the next Update tries again.
                storageDeviceState = StorageDeviceState.ErrorMessageShown;
                string title = "Failed to Select a Storage Device";
                string description = "There was a problem selecting the storage device to save the game data.";
                string[] buttons = new string[] { "Reselect Storage Device", "Disable Saving" };

                try
                {
                    if (playerIndex == null)
                        Guide.BeginShowMessageBox(title, description, buttons, 0, MessageBoxIcon.Error,
                            new AsyncCallback(storageDeviceErrorResponse), null); 
                    else
                        Guide.BeginShowMessageBox((PlayerIndex)playerIndex, title, description, buttons, 0,
                            MessageBoxIcon.Error, new AsyncCallback(storageDeviceErrorResponse), null);
                }
                catch
                {
                    storageDeviceState = StorageDeviceState.SelectStorageDeviceError;
                    return;
                }
            }
            else if (storageDeviceState == StorageDeviceState.LoadError)
            {
                storageDeviceState = StorageDeviceState.ErrorMessageShown;
                string title = "Failed to Load Game Data";
                string description = "There was a problem loading the game data. " +
                    "This could occur if you removed the storage device after selecting it, or the data has somehow " +
                    "become corrupted.";
                string[] buttons = new string[] { "Reselect Storage Device", "Disable Saving", "Cancel Load" };

                try
                {
                    if (playerIndex == null)
                        Guide.BeginShowMessageBox(title, description, buttons, 0, MessageBoxIcon.Error,
                            new AsyncCallback(loadErrorResponse), null);
                    else
                        Guide.BeginShowMessageBox((PlayerIndex)playerIndex, title, description, buttons, 0,
                            MessageBoxIcon.Error, new AsyncCallback(loadErrorResponse), null);
                }
                catch
                {
                    storageDeviceState = StorageDeviceState.LoadError;
                    return;
                }
            }
            else if (storageDeviceState == StorageDeviceState.SaveError)
            {
                storageDeviceState = StorageDeviceState.ErrorMessageShown;
                string title = "Failed to Save Game Data";
                string description = "There was a problem saving the game data. " +
                    "This could occur if you signed out or removed a storage device.";
                string[] buttons = new string[] { "Retry Save", "Disable Saving" };

                try
                {
                    Guide.BeginShowMessageBox(title, description, buttons, 0, MessageBoxIcon.Error,
                        new AsyncCallback(saveErrorResponse), null);
                }
                catch
                {
                    storageDeviceState = StorageDeviceState.SaveError;
                    return;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Button indexes follow the array order, so 1 is Disable Saving; any other answer,
        /// including null when the box is dismissed, starts selection again.
        /// </summary>
        void storageDeviceErrorResponse(IAsyncResult result)
        {
            int? response = Guide.EndShowMessageBox(result);
            storageDeviceState = StorageDeviceState.Idle;
            if (response == 1)
                disableSaving = true;
            else
                resetStorage();
        }

        /// <summary>
        /// Answer 2 (Cancel Load) just leaves the state Idle with the fresh instance that
        /// performLoad already handed over.
        /// </summary>
        void loadErrorResponse(IAsyncResult result)
        {
            int? response = Guide.EndShowMessageBox(result);
            storageDeviceState = StorageDeviceState.Idle;
            if (response == 1)
                disableSaving = true;
            else if (response != 2)
                resetStorage();
        }

        /// <summary>
        /// Idle is set before save is called so that save's Idle check passes and the retry runs.
        /// </summary>
        void saveErrorResponse(IAsyncResult result)
        {
            int? response = Guide.EndShowMessageBox(result);
            storageDeviceState = StorageDeviceState.Idle;
            if (response == 1)
                disableSaving = true;
            else
                save();
        }

        public override void Draw(GameTime gameTime)
        {
            // The icon appears only in the 2D pass, either while content is loading or while an
            // active instance is in any state other than Idle.
            if (!diskIconDrawnThisFrame && Game1.drawPass == Game1.DrawPasses._2DPass && !disableSaving &&
                (Game1.gameState == Game1.GameState.LoadingContent || (active && storageDeviceState != StorageDeviceState.Idle)))
            {
                Game1.spriteBatch.Draw(diskImage, new Vector2(1088, 584), Color.White);
                diskIconDrawnThisFrame = true;
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// A null device counts the same as an exception, so it becomes SelectStorageDeviceError; a
        /// good device always goes straight to a load.
        /// </summary>
        void showSelector(IAsyncResult result)
        {
            try
            {
                storageDevice = StorageDevice.EndShowSelector(result);
            }
            catch
            {
                storageDeviceState = StorageDeviceState.SelectStorageDeviceError;
                return;
            }

            if (storageDevice == null)
            {
                storageDeviceState = StorageDeviceState.SelectStorageDeviceError;
                return;
            }

            storageDeviceState = StorageDeviceState.Loading;

            try
            {
                storageDevice.BeginOpenContainer("Blackstone Part I", new AsyncCallback(performLoad), null);
            }
            catch
            {
                storageDeviceState = StorageDeviceState.SelectStorageDeviceError;
                return;
            }
        }

        /// <summary>
        /// Layout: a bool is one byte (0 or 1), a byte is itself, and an int is four bytes lowest
        /// first, so 300 becomes 44, 1, 0, 0. Strings and arrays are a four-byte length in the same
        /// order followed by one byte per element, so "ab" becomes 2, 0, 0, 0 and the two character
        /// bytes.
        /// </summary>
        void putDataStructureInByteArray()
        {
            List<byte> byteList = new List<byte>();

            for (int i = 0; i < structureFields.Length; i++)
            {
                // saveFunction is called again for every field, and each call's result supplies
                // that one field's value.
                object value = structureFields[i].GetValue(saveFunction());

                if (structureFields[i].FieldType == typeof(bool))
                {
                    byteList.Add((byte)((bool)value == true ? 1 : 0));
                }
                else if (structureFields[i].FieldType == typeof(bool[]))
                {
                    bool[] boolArray = (bool[])value;
                    // Insert array length as 4 bytes (up to 4.2 billion possible values)
                    int boolArrayLength = boolArray.Length;
                    for (int j = 0; j < 4; j++)
                    {
                        // Repeated division by 256 peels off the length one byte at a time, lowest
                        // first; a length of 300 writes 44, then 1, then 0 and 0.
                        byteList.Add((byte)(boolArrayLength % 256));
                        boolArrayLength /= 256;
                    }
                    for (int j = 0; j < boolArray.Length; j++)
                        byteList.Add((byte)(boolArray[j] == true ? 1 : 0));
                }
                else if (structureFields[i].FieldType == typeof(int))
                {
                    // Insert integers 1 byte at a time, starting from the lowest byte
                    int intValue = (int)value;
                    for (int j = 0; j < 4; j++)
                    {
                        byteList.Add((byte)(intValue % 256));
                        intValue >>= 8;
                    }
                }
                else if (structureFields[i].FieldType == typeof(string))
                {
                    string stringValue = (string)value;
                    // Insert string length as 4 bytes (up to 4.2 billion possible values)
                    int stringLength = stringValue.Length;
                    for (int j = 0; j < 4; j++)
                    {
                        byteList.Add((byte)(stringLength % 256));
                        stringLength /= 256;
                    }
                    for (int j = 0; j < stringValue.Length; j++)
                        byteList.Add((byte)stringValue[j]);
                }
                else if (structureFields[i].FieldType == typeof(byte))
                {
                    byteList.Add((byte)value);
                }
                else if (structureFields[i].FieldType == typeof(byte[]))
                {
                    byte[] byteArray = (byte[])value;
                    // Insert array length as 4 bytes (up to 4.2 billion possible values)
                    int byteArrayLength = byteArray.Length;
                    for (int j = 0; j < 4; j++)
                    {
                        byteList.Add((byte)(byteArrayLength % 256));
                        byteArrayLength /= 256;
                    }
                    for (int j = 0; j < byteArray.Length; j++)
                        byteList.Add(byteArray[j]);
                }
                else
                {
                    // Any field type outside these six stops the save, and performSave's catch
                    // turns that into SaveError.
                    throw new Exception("BS: Field type not recognized (" +
                        structureFields[i].FieldType.ToString() + ") when saving structure.");
                }
            }

            dataAsByteArray = new byte[byteList.Count];
            for (int i = 0; i < byteList.Count; i++)
                dataAsByteArray[i] = byteList[i];
        }

        /// <summary>
        /// Reads the array in the same field order that encoding wrote, advancing byteArrayPosition
        /// past each value, then hands the finished object to loadFunction.
        /// </summary>
        void putByteArrayIntoDataStructure()
        {
            // Place values for the four lowest-first bytes; bytes 44, 1, 0, 0 give 44 × 1 + 1 ×
            // 256 = 300.
            int[] multipliers = new int[] { 1, 256, 256 * 256, 256 * 256 * 256 };
            int byteArrayPosition = 0;
            object o = Activator.CreateInstance(dataType, new object[] { true });

            for (int i = 0; i < structureFields.Length; i++)
            {
                if (structureFields[i].FieldType == typeof(bool))
                {
                    // Any nonzero byte reads as true.
                    structureFields[i].SetValue(o, dataAsByteArray[byteArrayPosition++] == 0 ? false : true);
                }
                else if (structureFields[i].FieldType == typeof(bool[]))
                {
                    int arrayLength = 0;
                    for (int j = 0; j < 4; j++)
                    {
                        arrayLength += multipliers[j] * dataAsByteArray[byteArrayPosition++];
                    }
                    bool[] boolArray = new bool[arrayLength];
                    for (int j = 0; j < arrayLength; j++)
                    {
                        boolArray[j] = dataAsByteArray[byteArrayPosition++] == 0 ? false : true;
                    }
                    structureFields[i].SetValue(o, boolArray);
                }
                else if (structureFields[i].FieldType == typeof(int))
                {
                    int intValue = 0;
                    for (int j = 0; j < 4; j++)
                    {
                        intValue += multipliers[j] * dataAsByteArray[byteArrayPosition++];
                    }
                    structureFields[i].SetValue(o, intValue);
                }
                else if (structureFields[i].FieldType == typeof(string))
                {
                    int stringLength = 0;
                    for (int j = 0; j < 4; j++)
                    {
                        stringLength += multipliers[j] * dataAsByteArray[byteArrayPosition++];
                    }
                    string stringValue = "";
                    for (int j = 0; j < stringLength; j++)
                    {
                        // Each stored byte becomes one char, reversing the low-byte cast used when
                        // saving.
                        stringValue += (char)dataAsByteArray[byteArrayPosition++];
                    }
                    structureFields[i].SetValue(o, stringValue);
                }
                else if (structureFields[i].FieldType == typeof(byte))
                {
                    structureFields[i].SetValue(o, dataAsByteArray[byteArrayPosition++]);
                }
                else if (structureFields[i].FieldType == typeof(byte[]))
                {
                    int arrayLength = 0;
                    for (int j = 0; j < 4; j++)
                    {
                        arrayLength += multipliers[j] * dataAsByteArray[byteArrayPosition++];
                    }
                    byte[] byteArray = new byte[arrayLength];
                    for (int j = 0; j < arrayLength; j++)
                    {
                        byteArray[j] = dataAsByteArray[byteArrayPosition++];
                    }
                    structureFields[i].SetValue(o, byteArray);
                }
                else
                {
                    // An unknown field type throws, and performLoad's catch turns that into
                    // LoadError with a fresh instance.
                    throw new Exception("BS: Field type not recognized (" +
                        structureFields[i].FieldType.ToString() + ") when loading structure.");
                }
            }

            loadFunction(o);
        }

        /// <summary>
        /// Takes effect at the next selector or message box; null makes those calls use the
        /// overloads that take no player.
        /// </summary>
        public void setPlayerIndex(PlayerIndex? playerIndex)
        {
            this.playerIndex = playerIndex;
        }
    }
}
