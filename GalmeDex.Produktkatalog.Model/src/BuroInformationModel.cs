/*
 * Holds an office's name, address, telephone number, e-mail and logo link, and loads or saves them
 * as a line-per-field text file at StdPath plus a fixed file name. Each setter skips equal values
 * and otherwise raises PropertyChanged through NotifyProperty, so bound views refresh when a file
 * read assigns fields. ReadBuroInformationFromFile maps lines to properties by position, and
 * WriteBuroInfoToFile writes them in the same order, so both must keep that order in step. StdPath
 * is static, shared by every instance, and should be set before either call.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using PropertyChanged;

namespace GalmeDex.Produktkatalog.Model
{
  /// <summary>
  /// Office information data.
  /// </summary>
  [AddINotifyPropertyChangedInterface]
  public class BuroInformationModel : INotifyPropertyChanged
  {
    #region Private fields

    private string _officeName;
    private string _officeAdress;
    private string _telephoneNumber;
    private string _email;
    private string _linkToLogo;

    #endregion Private fields

    #region Public variables
    public string OfficeName
    {
      get { return _officeName; }
      set
      {
        // Assigning an equal string returns early, so no change event fires for a no-op
        // assignment; the other setters follow the same pattern.
        if (_officeName == value)
          return;

        _officeName = value;
        NotifyProperty("OfficeName");
      }
    }

    public string OfficeAdress
    {
      get { return _officeAdress; }
      set
      {
        if (_officeAdress == value)
          return;

        _officeAdress = value;
        NotifyProperty("OfficeAdress");
      }
    }

    public string TelephoneNumber
    {
      get { return _telephoneNumber; }
      set
      {
        if (_telephoneNumber == value)
          return;

        _telephoneNumber = value;
        NotifyProperty("TelephoneNumber");
      }
    }

    public string Email
    {
      get { return _email; }
      set
      {
        if (_email == value)
          return;

        _email = value;
        NotifyProperty("Email");
      }
    }

    public string LinkToLogo
    {
      get { return _linkToLogo; }
      set
      {
        if (_linkToLogo == value)
          return;

        _linkToLogo = value;
        NotifyProperty("LinkToLogo");
      }
    }

    #endregion

    #region public events

    /// <summary>
    /// Event handler for property changed event.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region public methods

    /// <summary>
    /// Event for notification on property changed.
    /// </summary>
    /// <param name="propertyName">The name of the property.</param>
    public void NotifyProperty([CallerMemberName] string propertyName = "")
    {
      // With no handler attached the null-conditional call does nothing; CallerMemberName fills
      // the name only when no argument is passed, while the setters pass it explicitly.
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region BrideBex stuff

    /// <summary>
    /// Prefix joined to the file name by plain concatenation, so it must end with its own
    /// separator; the empty default resolves the file against the current working directory.
    /// </summary>
    public static string StdPath { get; set; } = string.Empty;

    #endregion BrideBex stuff

    #region Methods

    /// <summary>
    /// Reads the object data from a file.
    /// </summary>
    /// <returns>true if data was read</returns>
    public async Task<bool> ReadBuroInformationFromFile()
    {
      bool isEmptyFile = true;

      try
      {
        int lineNum = 0;
        // A missing or unreadable file throws here and the catch turns it into a false result.
        using (var sr = new StreamReader(StdPath + "yen.nem"))
        {
          string line;
          while ((line = await sr.ReadLineAsync()) != null)
          {
            // Blank lines still advance lineNum, so a blank field leaves its property unchanged
            // while later lines keep their positions; e.g. lines "A", "", "C" set OfficeName to A
            // and TelephoneNumber to C.
            if (string.IsNullOrEmpty(line))
            {
              lineNum++;
              continue;
            }

            // Lines at position 5 and beyond match no case and are ignored, yet still count toward
            // the file being non-empty.
            switch (lineNum)
            {
              case 0:
                OfficeName = line;
                break;
              case 1:
                OfficeAdress = line;
                break;
              case 2:
                TelephoneNumber = line;
                break;
              case 3:
                Email = line;
                break;
              case 4:
                LinkToLogo = line;
                break;
            }
            lineNum++;
            isEmptyFile = false;
          }
        }
      }
      catch (Exception e)
      {
        // Let the user know what went wrong.
        Console.WriteLine("Exception: " + e.Message);
        return false;
      }
      // True only if at least one non-empty line was read; a file of blank lines returns false and
      // leaves every property as it was.
      return !isEmptyFile;
    }

    /// <summary>
    /// Saves the object data in a file.
    /// </summary>
    /// <returns>true if saved</returns>
    public async Task<bool> WriteBuroInfoToFile()
    {
      try
      {
        // Order matches the cases in ReadBuroInformationFromFile; a null property is written as an
        // empty line, which the reader skips as blank.
        string[] lines = {
                  OfficeName,
                  OfficeAdress,
                  TelephoneNumber,
                  Email,
                  LinkToLogo,
              };

        // Passing false overwrites any existing file; UTF-16 output begins with a byte-order mark
        // that StreamReader's default encoding detection uses when reading it back.
        using (var outputFile = new StreamWriter(StdPath + "yen.nem", false,
            System.Text.Encoding.Unicode))
        {

          foreach (string line in lines)
          {
            await outputFile.WriteLineAsync(line);
          }
        }
        return true;
      }
      catch (Exception e)
      {
        // Let the user know what went wrong.
        Console.WriteLine("Exception: " + e.Message);
        return false;
      }
    }

    #endregion Methods
  }
}
