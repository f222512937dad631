// Stands in for BONELAB's (SLZ) controller.
using System.Runtime.CompilerServices;

namespace SLZ
{
    public enum Handedness { LEFT, RIGHT }
}

namespace SLZ.Rig
{
    public class OpenController
    {
        public Handedness handedness;
        public float _processedIndex, _processedMiddle, _processedRing, _processedPinky;
        public bool _bButtonDown;

        /// <summary>
        /// Empty here, unlike the game's input-reading OnUpdate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnUpdate()
        {
        }
    }
}
