using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Windows.Media;

namespace Agilent.Ccl.Wsl.UI.Media
{
    /// <summary>
    ///     Agilent style colors. </summary>
    /// <remarks>
    ///     This class has a set of static properties for commonly used Agilent Style Guide colors.
    ///     Each property is backed by a lazy-initialized cached value.
    /// </remarks>
    public static class AgilentColors
    {
        #region Properties

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Blue"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush BlueBrush
        {
            // Every brush property follows the same pattern. It passes its own slot to GetBrush,
            // so all callers asking for the same colour share one frozen instance.
            get { return GetBrush(CacheSlot.Blue); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Light Gray" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.PaleGray"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush PaleGrayBrush
        {
            get { return GetBrush(CacheSlot.PaleGray); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Gray" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.LightGray"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush LightGrayBrush
        {
            get { return GetBrush(CacheSlot.LightGray); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Dark Gray" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.DarkGray"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush DarkGrayBrush
        {
            get { return GetBrush(CacheSlot.DarkGray); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Yellow" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Yellow"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush YellowBrush
        {
            get { return GetBrush(CacheSlot.Yellow); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Mustard" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Mustard"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush MustardBrush
        {
            get { return GetBrush(CacheSlot.Mustard); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Vibrant Orange" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.VibrantOrange"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush VibrantOrangeBrush
        {
            get { return GetBrush(CacheSlot.VibrantOrange); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Orange" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Orange"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush OrangeBrush
        {
            get { return GetBrush(CacheSlot.Orange); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Maroon" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Maroon"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush MaroonBrush
        {
            get { return GetBrush(CacheSlot.Maroon); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Berry" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Berry"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush BerryBrush
        {
            get { return GetBrush(CacheSlot.Berry); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Vibrant Violet" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.VibrantViolet"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush VibrantVioletBrush
        {
            get { return GetBrush(CacheSlot.VibrantViolet); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Dark Purple" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.DarkPurple"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush DarkPurpleBrush
        {
            get { return GetBrush(CacheSlot.DarkPurple); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Light Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.LightBlue"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush LightBlueBrush
        {
            get { return GetBrush(CacheSlot.LightBlue); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Lime Green" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.LimeGreen"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush LimeGreenBrush
        {
            get { return GetBrush(CacheSlot.LimeGreen); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Vibrant Olive" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.VibrantOlive"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush VibrantOliveBrush
        {
            get { return GetBrush(CacheSlot.VibrantOlive); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Brown" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Brown"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush BrownBrush
        {
            get { return GetBrush(CacheSlot.Brown); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Peach" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Peach"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush PeachBrush
        {
            get { return GetBrush(CacheSlot.Peach); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Vibrant Red" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.VibrantRed"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush VibrantRedBrush
        {
            get { return GetBrush(CacheSlot.VibrantRed); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Rose" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Rose"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush RoseBrush
        {
            get { return GetBrush(CacheSlot.Rose); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Navy Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.NavyBlue"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush NavyBlueBrush
        {
            get { return GetBrush(CacheSlot.NavyBlue); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Vibrant Green" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.VibrantGreen"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush VibrantGreenBrush
        {
            get { return GetBrush(CacheSlot.VibrantGreen); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Sky Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.SkyBlue"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush SkyBlueBrush
        {
            get { return GetBrush(CacheSlot.SkyBlue); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Aqua" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Aqua"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush AquaBrush
        {
            get { return GetBrush(CacheSlot.Aqua); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Vibrant Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.VibrantBlue"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush VibrantBlueBrush
        {
            get { return GetBrush(CacheSlot.VibrantBlue); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Vibrant Lavender" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.VibrantLavender"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush VibrantLavenderBrush
        {
            get { return GetBrush(CacheSlot.VibrantLavender); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Red" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.Red"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush RedBrush
        {
            get { return GetBrush(CacheSlot.Red); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Light Purple" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.LightPurple"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush LightPurpleBrush
        {
            get { return GetBrush(CacheSlot.LightPurple); }
        }

        /// <summary>
        ///     Gets a cached brush whose <see cref="Brush.Color"/> property corresponds to the "Dark Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     An immutable <see cref="SolidColorBrush"/> initialized to the
        ///     <see cref="AgilentColors.DarkBlue"/> property value.  This property returns a cached value,
        ///     which is lazy-initialized when the property accessor is first called.
        /// </value>
        public static SolidColorBrush DarkBlueBrush
        {
            get { return GetBrush(CacheSlot.DarkBlue); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Blue
        {
            // Every colour property reads through GetColor, so the value comes from the single
            // ARGB table, and a brush and its matching colour can never disagree.
            get { return GetColor(CacheSlot.Blue); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Light Gray" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color PaleGray
        {
            get { return GetColor(CacheSlot.PaleGray); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Gray" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color LightGray
        {
            get { return GetColor(CacheSlot.LightGray); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Dark Gray" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color DarkGray
        {
            get { return GetColor(CacheSlot.DarkGray); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Yellow" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Yellow
        {
            get { return GetColor(CacheSlot.Yellow); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Mustard" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Mustard
        {
            get { return GetColor(CacheSlot.Mustard); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Vibrant Orange" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color VibrantOrange
        {
            get { return GetColor(CacheSlot.VibrantOrange); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Orange" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Orange
        {
            get { return GetColor(CacheSlot.Orange); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Maroon" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Maroon
        {
            get { return GetColor(CacheSlot.Maroon); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Berry" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Berry
        {
            get { return GetColor(CacheSlot.Berry); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Vibrant Violet" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color VibrantViolet
        {
            get { return GetColor(CacheSlot.VibrantViolet); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Dark Purple" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color DarkPurple
        {
            get { return GetColor(CacheSlot.DarkPurple); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Light Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color LightBlue
        {
            get { return GetColor(CacheSlot.LightBlue); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Lime Green" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color LimeGreen
        {
            get { return GetColor(CacheSlot.LimeGreen); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Vibrant Olive" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color VibrantOlive
        {
            get { return GetColor(CacheSlot.VibrantOlive); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Brown" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Brown
        {
            get { return GetColor(CacheSlot.Brown); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Peach" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Peach
        {
            get { return GetColor(CacheSlot.Peach); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Vibrant Red" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color VibrantRed
        {
            get { return GetColor(CacheSlot.VibrantRed); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Rose" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Rose
        {
            get { return GetColor(CacheSlot.Rose); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Navy Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color NavyBlue
        {
            get { return GetColor(CacheSlot.NavyBlue); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Vibrant Green" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color VibrantGreen
        {
            get { return GetColor(CacheSlot.VibrantGreen); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Sky Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color SkyBlue
        {
            get { return GetColor(CacheSlot.SkyBlue); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Aqua" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Aqua
        {
            get { return GetColor(CacheSlot.Aqua); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Vibrant Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color VibrantBlue
        {
            get { return GetColor(CacheSlot.VibrantBlue); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Vibrant Lavender" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color VibrantLavender
        {
            get { return GetColor(CacheSlot.VibrantLavender); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Red" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color Red
        {
            get { return GetColor(CacheSlot.Red); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Light Purple" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color LightPurple
        {
            get { return GetColor(CacheSlot.LightPurple); }
        }

        /// <summary>
        ///     Gets a cached color representing the "Dark Blue" Agilent color for Style Guides 3.x. </summary>
        /// <value>
        ///     The Agilent Color.  This property returns a cached value, which is lazy-initialized when
        ///     the property accessor is first called.
        /// </value>
        public static Color DarkBlue
        {
            get { return GetColor(CacheSlot.DarkBlue); }
        }

        /// <summary>
        ///     Gets an array of ARGB values for the Agilent Colors. </summary>
        /// <value>
        ///     The array returned contains the ARGB uint values for each Agilent Color.  The array is
        ///     populated when the class is initialized.
        /// </value>
        /// <remarks>
        ///     This property lets the LabelColorProvider class query the colors defined here without
        ///     requiring duplicate definitions or complicating the code in this class.
        /// </remarks>
        internal static uint[] ArbgValues
        {
            // This hands out the live backing array, not a copy. Any element written by a caller
            // changes the colours for every later first-time lookup.
            get { return s_argbValues; }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Gets the brush index for the named color. </summary>
        /// <param name="name">
        ///     Name of the color. </param>
        /// <returns>
        ///     The brush index for the named color. </returns>
        internal static int GetIndexForColorName(string name)
        {
            // Convert the color name into the enumeration member name, since they correspond for the Agilent colors.
            Debug.Assert(Enum.IsDefined(typeof(CacheSlot), name), "Invalid color name");
            // Enum.Parse is case-sensitive here and takes the exact member name, such as
            // "NavyBlue". The assert runs only in debug builds. In a release build, an unknown
            // name reaches Enum.Parse and throws ArgumentException.
            var slot = (CacheSlot)Enum.Parse(typeof(CacheSlot), name);
            // The enum value is the index into the ARGB table, so this number can be used directly
            // with ArbgValues.
            return (int)slot;
        }

        /// <summary>
        ///     Gets a solid color brush whose color property corresponds to the specified slot. </summary>
        /// <param name="slot">
        ///     Slot for the brush. </param>
        /// <returns>
        ///     A solid color brush whose color property corresponds to the specified slot. </returns>
        /// <remarks>
        ///     This method returns a cached value, which is lazy-initialized when the property accessor is first called.
        /// </remarks>
        private static SolidColorBrush GetBrush(CacheSlot slot)
        {
            // This check is a Debug.Assert. A release build with an out-of-range slot fails on the
            // array index instead.
            ValidateSlotParameter(slot);
            // The reference overload of EnsureInitialized treats null as "not yet created". Two
            // threads may both build a brush, but only one is stored and returned to everyone. The
            // brushes are equal and frozen, so a discarded one does no harm.
            return LazyInitializer.EnsureInitialized(ref s_brushCache[(uint)slot], () => CreateBrush(slot));
        }

        /// <summary>
        ///     Creates a solid color brush whose color property corresponds to the specified slot. </summary>
        /// <param name="slot">
        ///     Slot for the brush. </param>
        /// <returns>
        ///     A solid color brush whose color property corresponds to the specified slot. </returns>
        private static SolidColorBrush CreateBrush(CacheSlot slot)
        {
            // This repeats the guard because the method is also reached through the lazy factory
            // delegate.
            ValidateSlotParameter(slot);
            // The colour comes through the colour cache, so building a brush also initialises that
            // slot's colour.
            var brush = new SolidColorBrush(GetColor(slot));
            // Freezing makes the brush immutable and usable from any thread. That is what allows
            // one cached instance to be shared across windows and dispatchers. Unfreezing is not
            // possible, so callers wanting a modified brush must clone it.
            brush.Freeze();
            return brush;
        }

        /// <summary>
        ///     Gets the color for the specified slot. </summary>
        /// <param name="slot">
        ///     Slot for the color. </param>
        /// <returns>
        ///     The color for the specified slot. </returns>
        /// <remarks>
        ///     This method returns a cached value, which is lazy-initialized when first requested.
        /// </remarks>
        private static Color GetColor(CacheSlot slot)
        {
            // Color is a struct, so its default value cannot mark an empty slot. That is why a
            // separate initialised flag per slot is kept in s_colorInitialized.
            ValidateSlotParameter(slot);
            int slotIndex = (int)slot;
            // A BitArray element cannot be passed by reference. The flag is therefore copied into
            // a local, handed to EnsureInitialized, and written back afterwards.
            bool colorInitialized = s_colorInitialized[slotIndex];
            // This overload takes the flag and s_syncLock, and runs the factory under that lock
            // only while the flag is false. Once the flag is set, later calls return the cached
            // struct without locking.
            Color color = LazyInitializer.EnsureInitialized(ref s_colorCache[(uint)slot], ref colorInitialized, ref s_syncLock, () => CreateColor(slot));
            // Writing the flag back is what makes later calls see the slot as initialised. If this
            // line is removed, every call rebuilds the colour under the lock.
            s_colorInitialized[slotIndex] = colorInitialized;
            return color;
        }

        /// <summary>
        ///     Creates the color corresponding to the named color. </summary>
        /// <param name="slot">
        ///     Slot for the color. </param>
        /// <remarks>
        ///     This method currently returns a color built from a pre-computed ARGB value. If the
        ///     requirement ever changes to having a color's ARGB values computed as a permutation of a
        ///     a smaller number of base ARGB values, then this method would instead call that
        ///     permutation calculation to create the color.
        /// </remarks>
        /// <returns>
        ///     An instance of a <see cref="Color"/> structure initialized to the color associated with
        ///     the named Agilent color. </returns>
        private static Color CreateColor(CacheSlot slot)
        {
            // The slot number is used as a direct index into s_argbValues. The table order must
            // therefore match the CacheSlot order exactly.
            ValidateSlotParameter(slot);
            int slotIndex = (int)slot;
            // Each entry is packed as 0xAARRGGBB. For Blue, 0xFF0085D5 gives a = 0xFF, r = 0x00, g
            // = 0x85, b = 0xD5.
            var a = (byte)((s_argbValues[slotIndex] >> 24) & 0xFF);
            var r = (byte)((s_argbValues[slotIndex] >> 16) & 0xFF);
            var g = (byte)((s_argbValues[slotIndex] >> 8) & 0xFF);
            // The low byte is blue, so no shift is needed, only the mask.
            var b = (byte)(s_argbValues[slotIndex] & 0xFF);
            // All table entries carry 0xFF in the top byte, so every colour produced is fully
            // opaque.
            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        ///     Validates the slot parameter. </summary>
        /// <param name="slot">
        ///     The slot to validate.. </param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "slot")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "CA you are wrong!  This method is getting called.")]
        private static void ValidateSlotParameter(CacheSlot slot)
        {
            // The assert only catches values at or above NumSlots. CacheSlot is unsigned, so no
            // negative value can reach here through a cast. In release builds this method does
            // nothing.
            Debug.Assert(slot < CacheSlot.NumSlots, "ValidateSlotParameter - Invalid slot - " + slot);
        }

        /// <summary>
        ///     Initialize the array of ARGB values. </summary>
        /// <returns>
        ///     Array of hand-computed ARGB values for the colors. </returns>
        /// <remarks>
        ///     By initializing the array with hard-coded values computed ahead of time, the
        ///     individual color properties can be totally self-contained (they don't need any
        ///     static initialization), and they don't have to do any complex run-time
        ///     permutation of colors to get the desired ARGB values.
        /// </remarks>
        private static uint[] InitializeArgbValues()
        {
            // This table has 28 entries, in the same order as CacheSlot and matching NumSlots =
            // 28. Adding a colour means adding an entry here, a member before NumSlots, and
            // raising NumSlots, all in the same position. If they drift apart, a name silently
            // returns a neighbouring colour.
            return new uint[]
            {
                0XFF0085D5, // Blue               
                0XFFE5E5E5, // PaleGray             
                0XFFB2B2B2, // LightGray            
                0XFF777777, // DarkGray             
                0XFFFFD700, // Yellow               
                0XFFDB8E1E, // Mustard              
                0XFFFFBA00, // VibrantOrange         
                0XFFF96C25, // Orange               
                0XFF7A1C35, // Maroon               
                0XFFB3214F, // Berry                
                0XFF890C4C, // VibrantViolet          
                0XFF672069, // DarkPurple            
                0XFF8BAFE0, // LightBlue            
                0XFF7EAC28, // LimeGreen            
                0XFF917700, // VibrantOlive         
                0XFF9E5316, // Brown                
                0XFFF2946B, // Peach                
                0XFFB21811, // VibrantRed            
                0XFFD06B87, // Rose                 
                0XFF003972, // NavyBlue             
                0XFF2B7A5C, // VibrantGreen          
                0XFF9CDBD8, // SkyBlue              
                0XFF19B3B3, // Aqua                 
                0XFF7A95D2, // VibrantBlue           
                0XFF3B2F63, // VibrantLavender        
                0XFFE12B33, // Red                  
                0XFFB16DCD, // LightPurple            
                0XFF335067  // DarkBlue             
            };
        }

        #endregion

        #region Private Enumeration - CacheSlot

        /// <summary>
        ///     Cached Color Slots. </summary>
        /// <remarks>
        ///     Internal Dev Note: These indices map directly to the indices in the array of ARGB values,
        ///     so if the order of the array initialization must be changed then the order of this enum
        ///     must be changed to match. The have been some colors in the numbering scheme (123, 555,
        ///     7504, 7510) that are not slots in the cache due to their infrequent use in the past, but
        ///     now that all colors are available to the users they could be added to the numbering
        ///     scheme in the future.
        /// </remarks>
        [Obfuscation(Feature = "renaming", Exclude = true)]
        private enum CacheSlot : uint
        {
            /// <summary>Agilent Blue (0x0085D5FF).</summary>
            Blue = 0x0,

            /// <summary>Agilent Pale Gray (0xE5E5E5FF).</summary>
            PaleGray,

            /// <summary>Agilent Light Gray (0xB2B2B2FF).</summary>
            LightGray,

            /// <summary>Agilent Dark Gray (0x777777FF).</summary>
            DarkGray,

            /// <summary>Agilent Yellow (0xFFD700FF).</summary>
            Yellow,

            /// <summary>Agilent Mustard (0xDB8E1EFF).</summary>
            Mustard,

            /// <summary>Agilent Vibrant Orange (0xFFBA00FF).</summary>
            VibrantOrange,

            /// <summary>Agilent Orange (0xF96C25FF).</summary>
            Orange,

            /// <summary>Agilent Maroon (0x7A1C35FF).</summary>
            Maroon,

            /// <summary>Agilent Berry (0xB3214FFF).</summary>
            Berry,

            /// <summary>Agilent Vibrant Violet (0x890C4CFF).</summary>
            VibrantViolet,

            /// <summary>Agilent Dark Purple (0x672069FF).</summary>
            DarkPurple,

            /// <summary>Agilent Light Blue (0x8BAFE0FF).</summary>
            LightBlue,

            /// <summary>Agilent Lime Green (0x7EAC28FF).</summary>
            LimeGreen,

            /// <summary>Agilent Vibrant Olive (0x917700FF).</summary>
            VibrantOlive,

            /// <summary>Agilent Brown (0x9E5316FF).</summary>
            Brown,

            /// <summary>Agilent Peach (0xF2946BFF).</summary>
            Peach,

            /// <summary>Agilent Vibrant Red (0xB21811FF).</summary>
            VibrantRed,

            /// <summary>Agilent Rose (0xD06B87FF).</summary>
            Rose,

            /// <summary>Agilent Navy Blue (0x003972FF).</summary>
            NavyBlue,

            /// <summary>Agilent Vibrant Green (0x2B7A5CFF).</summary>
            VibrantGreen,

            /// <summary>Agilent Sky Blue (0x9CDBD8FF).</summary>
            SkyBlue,

            /// <summary>Agilent Aqua (0x19B3B3FF).</summary>
            Aqua,

            /// <summary>Agilent Vibrant Blue (0x7A95D2FF).</summary>
            VibrantBlue,

            /// <summary>Agilent Vibrant Lavender (0x3B2F63FF).</summary>
            VibrantLavender,

            /// <summary>Agilent Red (0xE12B33FF).</summary>
            Red,

            /// <summary>Agilent Light Purple (0xB16DCDFF).</summary>
            LightPurple,

            /// <summary>Agilent Dark Blue (0x335067FF).</summary>
            DarkBlue,

            /// <summary>Number of cached slots.</summary>
            NumSlots = 28U
        }

        #endregion

        #region Data Members

        /// <summary>Array of ARGB values for each of the cache slots.</summary>
        private static readonly uint[] s_argbValues = InitializeArgbValues();

        /// <summary>Immutable cached brushes.</summary>
        private static readonly SolidColorBrush[] s_brushCache = new SolidColorBrush[(uint)CacheSlot.NumSlots];

        /// <summary>Immutable color values corresponding to the brushes in the cache array.</summary>
        private static readonly Color[] s_colorCache = new Color[(uint)CacheSlot.NumSlots];

        /// <summary>An array of booleans to track whether the colors in the cache have been initialized.</summary>
        private static readonly BitArray s_colorInitialized = new BitArray((int)CacheSlot.NumSlots);

        /// <summary>Object used when initializing the cached color array.</summary>
        /// <remarks>
        ///     We need to lock when initializing colors to avoid the program crashing as a result of
        ///     reading into a partially initialized color.
        /// </remarks>
        private static object s_syncLock = new object();

        #endregion
    }
}
