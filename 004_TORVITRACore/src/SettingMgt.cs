using System.Xml.Serialization;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;

namespace TORVITRA.Core;

/// <summary>
/// Settings of type T kept in an XML file: by name in the application's settings folder, or in the file given.
/// The first run (no file yet) takes the defaults, which the SetDefs handlers complete.
/// </summary>
public class SettingMgt<T> where T : class
{
    private readonly T defaults;

    private readonly bool saveOnRun1stTime;

    public T Stgs { get; private set; }

    /// <summary>
    /// The full name of the settings file.
    /// </summary>
    public string SettingsFile { get; }

    /// <summary>
    /// Runs when there is no file, after the defaults are taken: fills in what the defaults can't know.
    /// </summary>
    public event Action SetDefs;

    /// <summary>
    /// Runs on the first run, after SetDefs.
    /// </summary>
    public event Action OnRun1stTime;

    /// <summary>
    /// Runs when the settings came from the defaults (first run or an unreadable file).
    /// </summary>
    public event Action OnSetDefsLoaded;

    /// <summary>
    /// Runs after every Load, from the file or from the defaults.
    /// </summary>
    public event Action OnLoaded;

    public event Action OnBefSave;

    /// <param name="defaults">the settings of the first run</param>
    /// <param name="name">the file name in the settings folder, when no file is given</param>
    /// <param name="file">the file itself (".xml" is added)</param>
    /// <param name="saveOnRun1stTime">write the defaults at once on the first run</param>
    public SettingMgt(T defaults, string name, string file = null, bool saveOnRun1stTime = true)
    {
        this.defaults = defaults;
        this.saveOnRun1stTime = saveOnRun1stTime;
        Stgs = defaults;
        SettingsFile = Fo.FoFixer((VsX.vs(file) ? file : AppFoFi.FoAppStgs + name) + ".xml", false, false);
    }

    public void Load()
    {
        var firstRun = !File.Exists(SettingsFile);
        var fromDefaults = firstRun;

        if (!firstRun)
        {
            try
            {
                using var reader = File.OpenRead(SettingsFile);
                Stgs = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (InvalidOperationException ex)
            {
                ErrHnd.RecErr(ex, SettingsFile, false);
                fromDefaults = true;
            }
        }

        if (fromDefaults)
        {
            Stgs = defaults;
            SetDefs?.Invoke();
            if (firstRun)
            {
                OnRun1stTime?.Invoke();
                if (saveOnRun1stTime) Save();
            }

            OnSetDefsLoaded?.Invoke();
        }

        OnLoaded?.Invoke();
    }

    public void Save()
    {
        OnBefSave?.Invoke();
        Fo.Create(Fi.ExtractFolder(SettingsFile));
        using var writer = File.Create(SettingsFile);
        new XmlSerializer(typeof(T)).Serialize(writer, Stgs);
    }
}
