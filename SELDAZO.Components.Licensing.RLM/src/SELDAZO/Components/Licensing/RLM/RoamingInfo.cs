using JetBrains.Annotations;

namespace SELDAZO.Components.Licensing.RLM
{
    /// <summary>
    /// Roaming dias e max devices
    /// </summary>
    public class RoamingInfo
    {
        /// <summary>
        /// Maximo numero de dias
        /// </summary>
        [PublicAPI]
        public int MaxDays { get; set; }

        /// <summary>
        ///  Maximo de dispositivos
        /// </summary>
        [PublicAPI]
        public int MaxLicenses { get; set; }

        /// <summary>
        /// Verdadeiro se a licenca disponivel e roaming
        /// </summary>
        [PublicAPI]
        public bool IsRoamingLicense { get; set; }
    }
}
