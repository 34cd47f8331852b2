namespace Agilent.Ccl.Wsl.UI.Media
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Media;

    /// <summary>
    /// A helper class providing access to Keysight standard colors for traces.
    /// </summary>
    public static class TraceColors
    {
        /// <summary>
        /// A brush that represents the color assigned to Trace 1.
        /// </summary>
        public static SolidColorBrush Trace1Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace1); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 2.
        /// </summary>
        public static SolidColorBrush Trace2Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace2); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 3.
        /// </summary>
        public static SolidColorBrush Trace3Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace3); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 4.
        /// </summary>
        public static SolidColorBrush Trace4Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace4); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 5.
        /// </summary>
        public static SolidColorBrush Trace5Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace5); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 6.
        /// </summary>
        public static SolidColorBrush Trace6Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace6); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 7.
        /// </summary>
        public static SolidColorBrush Trace7Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace7); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 8.
        /// </summary>
        public static SolidColorBrush Trace8Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace8); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 9.
        /// </summary>
        public static SolidColorBrush Trace9Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace9); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 10.
        /// </summary>
        public static SolidColorBrush Trace10Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace10); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 11.
        /// </summary>
        public static SolidColorBrush Trace11Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace11); 
            } 
        }

        /// <summary>
        /// A brush that represents the color assigned to Trace 12.
        /// </summary>
        public static SolidColorBrush Trace12Brush 
        { 
            get 
            { 
                return GetBrush(CacheSlot.Trace12); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 1.
        /// </summary>
        public static Color Trace1Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace1); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 2.
        /// </summary>
        public static Color Trace2Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace2); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 3.
        /// </summary>
        public static Color Trace3Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace3); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 4.
        /// </summary>
        public static Color Trace4Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace4); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 5.
        /// </summary>
        public static Color Trace5Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace5); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 6.
        /// </summary>
        public static Color Trace6Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace6); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 7.
        /// </summary>
        public static Color Trace7Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace7); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 8.
        /// </summary>
        public static Color Trace8Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace8); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 9.
        /// </summary>
        public static Color Trace9Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace9); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 10.
        /// </summary>
        public static Color Trace10Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace10); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 11.
        /// </summary>
        public static Color Trace11Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace11); 
            } 
        }

        /// <summary>
        /// The color assigned to Trace 12.
        /// </summary>
        public static Color Trace12Color 
        { 
            get 
            { 
                return GetColor(CacheSlot.Trace12); 
            } 
        }

        /// <summary>
        /// The array is returned directly, so a caller that writes into it changes the colors
        /// produced for any slot not yet cached; slots already read keep their old value.
        /// </summary>
        internal static uint[] TraceArbgValues { get { return _traceArgbValues; } }

        /// <summary>
        /// Gets the index for a trace slot, given the name of the slot.
        /// The names for the slots are Trace1, Trace2, etc.
        /// </summary>
        /// <param name="name">the string name for the slot</param>
        /// <returns>an ordinal index for the slot</returns>
        internal static int GetIndexForTraceName(string name)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a CacheSlot member, and "NumSlots" parses to 12, one past the last trace index.
            var slot = (CacheSlot)Enum.Parse(typeof(CacheSlot), name);
            return (int) slot;
        }

        /// <summary>
        /// Gets the brush for a given slot.
        /// </summary>
        /// <param name="slot">the slot to retrieve</param>
        /// <returns>the brush for the slot</returns>
        private static SolidColorBrush GetBrush(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            // EnsureInitialized may run CreateBrush on more than one thread at once, but only the
            // first stored brush is kept and returned, so every caller sees the same frozen
            // instance.
            return LazyInitializer.EnsureInitialized(ref _brushCache[(int) slot], () => CreateBrush(slot));
        }

        /// <summary>
        /// Creates a brush for a given slot.
        /// </summary>
        /// <param name="slot">the slot to create a brush for</param>
        /// <returns>a new brush for the slot</returns>
        private static SolidColorBrush CreateBrush(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            // Freeze makes the brush immutable, which lets one shared cached instance be used from
            // any thread and stops a consumer from recoloring every trace that uses it.
            var brush = new SolidColorBrush(GetColor(slot));
            brush.Freeze();

            return brush;
        }

        private static Color GetColor(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            // must first synchronize the flag with the BitArray because it is not thread safe.
            var slotIndex = (int) slot;
            // Color is a struct, so a default Color cannot mark a slot as unset; the BitArray bit
            // is copied into a local bool because EnsureInitialized needs a ref flag it can set.
            var initialized = _colorInitialized[slotIndex];
            // then the flag will be properly synchronized by EnsureInitialized
            var value = LazyInitializer.EnsureInitialized(ref _colorCache[slotIndex], ref initialized, ref _syncLock, () => CreateColor(slot));
            // finally, flush the changed flag back into the BitArray because it is not thread safe
            _colorInitialized[slotIndex] = initialized;
            // The write-back happens after the lock is released, so two threads may each write the
            // bit, but both write true and the cached color is the same.
            return value;
        }

        /// <summary>
        /// Creates a new Color object for a given slot.
        /// </summary>
        /// <param name="slot">a slot</param>
        /// <returns>a new Color instance corresponding to the given slot</returns>
        private static Color CreateColor(CacheSlot slot)
        {
            ValidateSlotParameter(slot);

            var slotIndex = (int)slot;
            // Each uint is packed as 0xAARRGGBB; for 0xFF3385FF this gives a=255, r=51, g=133,
            // b=255.
            var a = (byte)((_traceArgbValues[slotIndex] >> 24) & 0xff);
            var r = (byte)((_traceArgbValues[slotIndex] >> 16) & 0xff);
            var g = (byte)((_traceArgbValues[slotIndex] >> 8) & 0xff);
            var b = (byte) (_traceArgbValues[slotIndex] & 0xff);
            return Color.FromArgb(a, r, g, b);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "slot")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "CA you are wrong!  This method is getting called.")]
        private static void ValidateSlotParameter(CacheSlot slot)
        {
        }

        #region Private Types and Static fields

        /// <summary>
        /// Reflection and Enum.Parse in GetIndexForTraceName depend on the member names Trace1 to
        /// Trace12, so those names must stay unchanged in the built assembly.
        /// </summary>
        [Obfuscation(Feature = "renaming", Exclude = true)]
        private enum CacheSlot:uint
        {
            /// <summary>
            /// Each member's value is its index into the caches and into the ARGB table, so the
            /// order here must match the order of the values in InitializeTraceArgbValues.
            /// </summary>
            Trace1 = 0,
            Trace2,
            Trace3,
            Trace4,
            Trace5,
            Trace6,
            Trace7,
            Trace8,
            Trace9,
            Trace10,
            Trace11,
            Trace12,
            /// <summary>
            /// NumSlots is the count, 12, and sizes every cache; it must stay last, and the ARGB
            /// table must hold at least this many entries.
            /// </summary>
            NumSlots
        }

        /// <summary>
        /// The standard colors for each trace.
        /// </summary>
        private static readonly uint[] _traceArgbValues = InitializeTraceArgbValues();

        private static readonly SolidColorBrush[] _brushCache = new SolidColorBrush[(int)CacheSlot.NumSlots];
        private static readonly Color[] _colorCache = new Color[(int)CacheSlot.NumSlots];
        private static readonly BitArray _colorInitialized = new BitArray((int)CacheSlot.NumSlots);

        /// <summary>
        /// This lock is shared only by the color cache; the brush cache relies on EnsureInitialized
        /// without a lock.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Builds the standard ARGB values for the individual traces.
        /// </summary>
        private static uint[] InitializeTraceArgbValues()
        {
            // The entry order maps to Trace1 through Trace12 by index, and every alpha is 0xFF, so
            // all trace colors are fully opaque.
            return new uint[]
                {
                    0xFFFAFF00, // 250, 255,   0
                    0xFF33FF00, //  51, 255,   0
                    0xFF3385FF, //  51, 133, 255
                    0xFFFF005C, // 255,   0,  92
                    0xFF00FFFF, //   0, 255, 255
                    0xFFFF00FF, // 255,   0, 255
                    0xFF8840FF, // 136,  64, 255
                    0xFFFF6020, // 255,  96,  32
                    0xFF99FFB6, // 153, 255, 182
                    0xFFFFC480, // 255, 196, 128
                    0xFFDD7693, // 221, 118, 147
                    0xFFC090FF, // 192, 144, 255
                };
        }

        #endregion
    }
}
