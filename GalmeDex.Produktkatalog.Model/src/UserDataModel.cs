/*
 * Collects a project's name, date, country code, environment versions, products, numbered
 * attributes and office information and turns them into one JSON string with Newtonsoft.Json.
 * SerializeObject stamps the plugin version and the current local time before serializing, so the
 * output reflects the moment of the call. Products live in a string-keyed dictionary that is
 * excluded from the JSON and written out instead through the Products list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace GalmeDex.Produktkatalog.Model
{
  public class UserDataModel
  {
    // Define your fields
    private const string schemaVersion = "1.0";
    private string projectName;
    private DateTime date;
    public string AllplanCountryCode { get; set; } = string.Empty;

    //extra fields for internal project information
    private readonly EnvironmentData environment = new EnvironmentData();
    private readonly Dictionary<string, ProductData> productsDict = new Dictionary<string, ProductData>();
    private readonly Dictionary<int, string> projectAttributes = new Dictionary<int, string>();

    // Constructor
    public UserDataModel()
    {
    }

    // Properties
    public string ProjectName
    {
      get
      {
        return projectName;
      }
      set
      {
        projectName = value;
      }
    }

    public DateTime Date
    {
      get
      {
        return date;
      }
      set
      {
        date = value;
      }
    }

    public EnvironmentData Environment
    {
      get 
      { 
          return environment; 
      }
    }

    [JsonIgnore]
    public Dictionary<string, ProductData> ProductsDict
    {
      get
      {
        return productsDict;
      }
    }

    public Dictionary<int, string> ProjectAttributes
    {
      get
      {
        return projectAttributes;
      }
    }

    public List<ProductData> Products // Getter to return values as a list
    {
      get
      {
        // Builds a new list on each get, so adding to or removing from the returned list does not
        // change the dictionary.
        return ProductsDict.Values.ToList();
      }
    }

    /// <summary>
    /// May be null, and is then written to JSON as null.
    /// </summary>
    public BuroInformationModel BuroInfo { get; set; }

    // Method to serialize this object to JSON string
    public string SerializeObject(string pluginVersion)
    {
      // Mutates this object's state before serializing, so Environment and Date keep the new
      // values after the call.
      Environment.PluginVersion = pluginVersion;
      Date = DateTime.Now;
      return JsonConvert.SerializeObject(this);
    }
  }
}
