/*
 * Holds one editable incomplete-item markup definition for WPF binding: a name, sample text,
 * optional enclosing brackets and quotes, and character formatting. Bracket and quote pairs are
 * kept as two-character strings. Boolean properties act as radio buttons over those pairs, and the
 * preview prefix and postfix take the pair's opening and closing characters. Setters raise
 * notifications for each computed property that depends on them, so bound controls refresh. A new
 * instance gets a fresh Guid, and IsValid needs both a name and sample text.
 */
using System;
using System.Linq;
using Symenex.Common.WPF.Enums;
using Symenex.Common.WPF.ViewModels;

namespace Symenex.IncompleteItems.UI.ViewModels
{
	public class IncompleteItemMarkupViewModel : ViewModelBase
	{
		#region Properties 
		/// <summary>
		/// Set to a new Guid by the constructor, but overwritten with the stored ID when the
		/// settings window loads saved rows.
		/// </summary>
		public Guid Id { get; set; }

		private string _markupName = string.Empty;
		public string MarkupName
		{
			get { return _markupName; }
			set
			{
				if (_markupName == value)
					return;
				_markupName = value;
				OnPropertyChanged("MarkupName");
			}
		}

		private string _sampleText = string.Empty;
		public string SampleText
		{
			get { return _sampleText; }
			set
			{
				if (_sampleText == value)
					return;
				_sampleText = value;
				OnPropertyChanged("SampleText");
        // The preview is computed from the sample text, so it must be refreshed along with it.
        OnPropertyChanged("SampleTextPreview");
			}
		}

    public string SampleTextPreview
    {
      get
      {
        // An empty sample shows the placeholder "Sample Text", so the preview is never blank.
        if (string.IsNullOrEmpty(_sampleText))
          return "Sample Text";
        return _sampleText;
      }
    }

    public string SampleTextPreviewPrefix
    {
      get
      {
        // The bracket opener comes first, then the quote opener. For example, brackets "[]" with
        // quotes "“”" give "[“" here and "”]" in the postfix, so the quotes nest inside the
        // brackets. A non-empty value is expected to be a two-character pair.
        return (string.IsNullOrEmpty(IncompleteEnclosingBrackets) ? string.Empty : IncompleteEnclosingBrackets.Substring(0, 1))
          + (string.IsNullOrEmpty(IncompleteEnclosingQuotes) ? string.Empty : IncompleteEnclosingQuotes.Substring(0, 1));
      }
    }

    public string SampleTextPreviewPostfix
    {
      get
      {
        // The closers come in reverse nesting order, quote first and then bracket. A non-empty
        // value shorter than two characters makes Substring(1, 1) throw.
        return (string.IsNullOrEmpty(IncompleteEnclosingQuotes) ? string.Empty : IncompleteEnclosingQuotes.Substring(1, 1))
          + (string.IsNullOrEmpty(IncompleteEnclosingBrackets) ? string.Empty : IncompleteEnclosingBrackets.Substring(1, 1));
      }
    }

	  public string[] SymbolsList
	  {
      get
      {
        // A new four-element array is built on every read.
        return new[]
        {
          "______",
          "???",
          "•",
          "TBD",
        };
      }
	  }

    private string _incompleteEnclosingBrackets = string.Empty;
    public string IncompleteEnclosingBrackets
    {
      get { return _incompleteEnclosingBrackets; }
      set
      {
        if (_incompleteEnclosingBrackets == value)
          return;
        _incompleteEnclosingBrackets = value;
        OnPropertyChanged("IncompleteEnclosingBrackets");
        //these are my "radio buttons"
        OnPropertyChanged("IncompleteEnclosingBracketCurly");
        OnPropertyChanged("IncompleteEnclosingBracketSquare");
        OnPropertyChanged("IncompleteEnclosingBracketParen");
        // Prefix and postfix read the bracket pair, so they are refreshed after every bracket
        // change.
        OnPropertyChanged("SampleTextPreviewPrefix");
        OnPropertyChanged("SampleTextPreviewPostfix");
      }
    }

    public bool IncompleteEnclosingBracketCurly
    {
      get
      {
        return IncompleteEnclosingBrackets == "{}";
      }
      set
      {
        // False clears the pair no matter which bracket is set. For example, unchecking Curly
        // while "[]" is selected still leaves the brackets empty.
        IncompleteEnclosingBrackets = value ? "{}" : string.Empty;
      }
    }

    public bool IncompleteEnclosingBracketSquare
    {
      get
      {
        return IncompleteEnclosingBrackets == "[]";
      }
      set
      {
        IncompleteEnclosingBrackets = value ? "[]" : string.Empty;
      }
    }

    public bool IncompleteEnclosingBracketParen
    {
      get
      {
        return IncompleteEnclosingBrackets == "()";
      }
      set
      {
        IncompleteEnclosingBrackets = value ? "()" : string.Empty;
      }
    }

    private string _incompleteEnclosingQuotes = string.Empty;
    public string IncompleteEnclosingQuotes
    {
      get { return _incompleteEnclosingQuotes; }
      set
      {
        if (_incompleteEnclosingQuotes == value)
          return;
        _incompleteEnclosingQuotes = value;
        OnPropertyChanged("IncompleteEnclosingQuotes");
        OnPropertyChanged("IncompleteQuotesStraight");
        OnPropertyChanged("IncompleteQuotesCurly");
        OnPropertyChanged("SampleTextPreviewPrefix");
        OnPropertyChanged("SampleTextPreviewPostfix");
      }
    }

    //these are my "radio buttons"
    public bool IncompleteQuotesStraight
    {
      get
      {
        return IncompleteEnclosingQuotes == "\"\"";
      }
      set
      {
        // The same clearing rule applies: false empties the quotes even when curly quotes are the
        // current pair.
        IncompleteEnclosingQuotes = value ? "\"\"" : string.Empty;
      }
    }

    public bool IncompleteQuotesCurly
    {
      get
      {
        return IncompleteEnclosingQuotes == "“”";

      }
      set
      {
        IncompleteEnclosingQuotes = value ? "“”" : string.Empty;
      }
    }

    private bool _incompleteFormattingBold;
		public bool IncompleteFormattingBold
		{
			get { return _incompleteFormattingBold; }
			set
			{
				_incompleteFormattingBold = value;
				OnPropertyChanged("IncompleteFormattingBold");
			}
		}

		private bool _incompleteFormattingItalic;
		public bool IncompleteFormattingItalic
		{
			get { return _incompleteFormattingItalic; }
			set
			{
				_incompleteFormattingItalic = value;
				OnPropertyChanged("IncompleteFormattingItalic");
			}
		}

		private bool _incompleteFormattingUnderlined;
		public bool IncompleteFormattingUnderlined
		{
			get { return _incompleteFormattingUnderlined; }
			set
			{
				_incompleteFormattingUnderlined = value;
				OnPropertyChanged("IncompleteFormattingUnderlined");
			}
		}

		private bool _incompleteFormattingHidden;
		public bool IncompleteFormattingHidden
		{
			get { return _incompleteFormattingHidden; }
			set
			{
				_incompleteFormattingHidden = value;
				OnPropertyChanged("IncompleteFormattingHidden");
			}
		}

		private WordColors _incompleteFormattingForeColor;
		public WordColors IncompleteFormattingForeColor
		{
			get { return _incompleteFormattingForeColor; }
			set
			{
				_incompleteFormattingForeColor = value;
				OnPropertyChanged("IncompleteFormattingForeColor");
			}
		}

		/// <summary>
		/// Highlight starts as NA, while the fore colour starts at WordColors' zero value.
		/// </summary>
		private WordColors _incompleteFormattingHighlightColor = WordColors.NA;
		public WordColors IncompleteFormattingHighlightColor
		{
			get { return _incompleteFormattingHighlightColor; }
			set
			{
				_incompleteFormattingHighlightColor = value;
				OnPropertyChanged("IncompleteFormattingHighlightColor");
			}
		}

		public int SelectedFontColorIndex
		{
			get
			{
        // The fore colour is mapped by its position in WordColors_MinusNoHighlight. The getter
        // returns -1 when the colour is not in that list.
        var lists = new EnumLists();
        return lists.WordColors_MinusNoHighlight.ToList().IndexOf(IncompleteFormattingForeColor);
			}
			set
			{
        var lists = new EnumLists();
        // ElementAt throws ArgumentOutOfRangeException for an index outside the list. Assigning
        // the colour notifies the colour property, and the next line notifies the index.
        IncompleteFormattingForeColor = lists.WordColors_MinusNoHighlight.ElementAt(value);
				OnPropertyChanged("SelectedFontColorIndex");
			}
		}

		public int SelectedHighlightColorIndex
		{
			get
			{
        var lists = new EnumLists();
        // The highlight colour is mapped by its position in WordColors_MinusNA, which is a
        // different list from the fore colours. The getter returns -1 when the colour is absent,
        // for example NA.
        return lists.WordColors_MinusNA.ToList().IndexOf(IncompleteFormattingHighlightColor);
			}
			set
			{
        var lists = new EnumLists();
        // An out-of-range index makes ElementAt throw before any notification is raised.
        IncompleteFormattingHighlightColor = lists.WordColors_MinusNA.ElementAt(value);
				OnPropertyChanged("SelectedHighlightColorIndex");
			}
		}

		#endregion

		public IncompleteItemMarkupViewModel()
		{
			Id = Guid.NewGuid();
		}

		public bool IsValid
		{
			get
			{
				// Only name and sample text are checked here. Duplicate detection is done by the
				// settings tab before adding.
				return !string.IsNullOrEmpty(MarkupName) && !string.IsNullOrEmpty(SampleText);
			}
		}

	}
}
