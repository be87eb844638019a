using System.Globalization;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Something whose texts are set from a resource manager for a culture.
    /// </summary>
    public interface ITranslatable
    {
        void Translate(ResourceManager resources, CultureInfo culture);
    }

    /// <summary>
    /// Reply carrying the device validation mode.
    /// </summary>
    public interface IValidationModeResponse
    {
        ValidationMode ValidationMode { get; }
    }
}
