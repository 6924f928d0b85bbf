/*
 * Toggles a slowed game time scale from either the X key or a controller button, with key events
 * and each 100 ms tick sharing input flags. Each tick consumes those flags to switch between 0.3
 * and 1.0 time scale, then sets a matching time cycle modifier.
 */
using System;
using GTA;
using GTA.Native;

namespace dorlalin
{
    public partial class BulletTime : Script
    {
        bool JustActivated, InputPC, InputController, BulletTimeON, ControllerHeld;

        public BulletTime()
        {
            Interval = 100;
            Tick += new EventHandler(OnTick);
            KeyDown += new KeyEventHandler(OnKeyDown);
        }

        public void OnTick(object sender, EventArgs e)
        {
            JustActivated = false;
            //Check input for controller, once per press
            bool wasHeld = ControllerHeld;
            // Stores this tick's button state so the next tick can spot a new press, and holding
            // the button toggles only once.
            ControllerHeld = Function.Call<Boolean>("IS_BUTTON_PRESSED", 0, 4);
            if (ControllerHeld && !wasHeld && JustActivated == false)
            {
                InputController = true;
            }

            //Activate BulletTime
            if (InputPC == true || InputController == true)
            {
                //if Bullet Time is off, then turn it on
                if (BulletTimeON == false)
                {
                    BulletTimeON = true;
                    Game.TimeScale = 0.3f;
                    // Setting JustActivated keeps the following off check from undoing the switch
                    // within this same tick.
                    JustActivated = true;
                    InputPC = false;
                    InputController = false;
                }
                //if Bullet Time is on, and the input button is pressed, then turn it off
                if (BulletTimeON == true && !JustActivated)
                {
                    BulletTimeON = false;
                    Game.TimeScale = 1.0f;
                    InputPC = false;
                    InputController = false;
                }
            }

            //fix time cycle modifiers
            if (BulletTimeON == true)
            {
                Function.Call("SET_TIMECYCLE_MODIFIER", "None");
            }
            else if (BulletTimeON == false)
            {
                Function.Call("SET_TIMECYCLE_MODIFIER", "normal");
            }
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            // A key press that arrives after an activating tick is ignored until the next tick
            // clears JustActivated.
            if (e.Key == System.Windows.Forms.Keys.X && !JustActivated)
            {
                InputPC = true;
            }

        }

    }
}
