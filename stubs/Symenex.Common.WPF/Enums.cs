// Stand-in for the enums of Symenex.Common.WPF, the maker's WPF library (can't be had).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Symenex.Common.WPF.Enums
{
    /// <summary>
    /// Word's colours; NA leaves the colour as it is, NoHighlight takes a highlight away.
    /// </summary>
    public enum WordColors
    {
        NA,
        NoHighlight,
        Auto,
        Black,
        Blue,
        Turquoise,
        BrightGreen,
        Pink,
        Red,
        Yellow,
        White,
        DarkBlue,
        Teal,
        Green,
        Violet,
        DarkRed,
        DarkYellow,
        Gray50,
        Gray25
    }

    /// <summary>
    /// The colour lists that the settings offer: font colours and highlight colours.
    /// </summary>
    public class EnumLists
    {
        public IEnumerable<WordColors> WordColors_MinusNoHighlight
        {
            get { return Enum.GetValues<WordColors>().Where(x => x != WordColors.NoHighlight); }
        }

        public IEnumerable<WordColors> WordColors_MinusNA
        {
            get { return Enum.GetValues<WordColors>().Where(x => x != WordColors.NA); }
        }
    }

    /// <summary>
    /// The status window's icon; default(Icon) is none.
    /// </summary>
    public enum Icon
    {
        None
    }
}
