/*
 * Describes one sound card by its model name, description and driver GUID, all fixed at
 * construction, plus left and right channels attached afterwards. Every property has a public
 * setter.
 */
using System;

namespace Demo
{
    public class Soundcard
    {
        //ModelName, Description, GUID 
        public string ModelName { get; set; }   
        public string Description { get; set; }
        public Guid DriverGuid { get; set; }
        /// <summary>
        /// Both channels stay null until a setter or direct assignment supplies them.
        /// </summary>
        public SoundChannel LeftChannel { get; set; }
        public SoundChannel RightChannel { get; set; }
        //--------------------------------------------------------------------
        public Soundcard(string modelName, string description, Guid driverGuid)
        {
            ModelName = modelName;
            Description = description;
            DriverGuid = driverGuid;
        }
        //--------------------------------------------------------------------
        public void SetLeftChannel( SoundChannel c )
        {
            // This is equivalent to assigning LeftChannel directly, and null is accepted without a
            // check.
            LeftChannel = c;
        }
        //--------------------------------------------------------------------
        public void SetRightChannel( SoundChannel c )
        {
            RightChannel = c;
        }
        //--------------------------------------------------------------------

    }//EOC
}//EON
