using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media.Imaging;

namespace GalmeDex.Produktkatalog.Client.Models
{
  public class FolderNode : INotifyPropertyChanged
  {
    /// <summary>
    /// The JSON might provide the node id as either a string or a number,
    /// so we use an object to preserve the original value.
    /// </summary>
    [JsonPropertyName("id")]
    public object Id { get; set; }

    [JsonIgnore]
    private object _selectedOption = string.Empty;

    public int GeometryFileCount
    {
      get
      {
        // Files can still be null if the JSON sends an explicit null, so this returns 0. The
        // lowercasing makes "a.pe3d", "b.PE3D", "c.txt" count as 2.
        if (this.Files == null) return 0;

        return this.Files
            .Select(x => Path.GetExtension(x.Name).ToLower())
            .Count(x => x.Equals(".pe3d"));
      }
    }

    [JsonPropertyName("header_text")] public string Header { get; set; } = string.Empty;

    [JsonPropertyName("info_text")] public string InfoText { get; set; } = string.Empty;

    [JsonPropertyName("options")] public IEnumerable<Option> Options { get; set; } = Enumerable.Empty<Option>();

    [JsonPropertyName("image_url")] public string Image { get; set; } = string.Empty;

    [JsonPropertyName("settings_url")] public string Settings { get; set; } = string.Empty;

    [JsonPropertyName("countries_url")] public IEnumerable<string> Countries { get; set; } = Enumerable.Empty<string>();

    /// <summary>
    /// Optional files list from JSON.
    /// </summary>
    [JsonPropertyName("files")] public IEnumerable<FileModel> Files { get; set; } = Enumerable.Empty<FileModel>();

    public object SelectedOption
    {
      get => this._selectedOption;
      set
      {
        this._selectedOption = value;
        // Raised on every assignment, even when the value is unchanged.
        this.PropertyChanged?.Invoke((object)this, new PropertyChangedEventArgs(nameof(SelectedOption)));
      }
    }

    [JsonIgnore]
    public Visibility NodeVisibility
    {
      get
      {
        // No change notice is raised here or for GeometryFileCount, so bound UI refreshes only
        // through NotifyProperty with their names.
        if (this.Options.Count() == 0)
          return Visibility.Collapsed;
        else
          return Visibility.Visible;
      }
    }

    /// <summary>
    /// A GUID that is generated at runtime.
    /// This property is consistent over the node’s lifetime.
    /// </summary>
    public Guid Guid { get; private set; } = Guid.NewGuid();

    /// <summary>
    /// Ignored so that serializing a node never walks back up to its parent and loops.
    /// </summary>
    [JsonIgnore] public FolderNode ParentNode { get; set; }

    [JsonInclude] public BitmapImage BitmapImage { get; set;} = null;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Outside a property setter, pass the property name explicitly.
    /// </summary>
    public void NotifyProperty([CallerMemberName] string propertyName = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
  }
}
