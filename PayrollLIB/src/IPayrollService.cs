using System;

namespace Prirorio.Sdk {
  /// <summary>
  /// Interface that defines how the Prirorio web core talks to the
  /// Prirorio web services.
  /// </summary>
	public interface IPayrollService
	{

    #region Downloading Methods

    /// <summary>
    /// Method that invokes the specified webUri to download company
    /// information
    /// </summary>
    /// <param name="webUri">service uri</param>
    void DownloadCompanyData(Uri webUri);

    /// <summary>
    /// Method that invokes the specified webUri to download payrun
    /// information
    /// </summary>
    /// <param name="webUri">service uri</param>
    void DownloadPayrunData(Uri webUri);

    /// <summary>
    /// Method that invokes the specified webUri to download payrun
    /// definitions
    /// </summary>
    /// <param name="webUri">service uri</param>
    void DownloadPayrunDefinitionData(Uri webUri);
    #endregion

    /// <summary>
    /// Method that returns the service datetime from the specified uri
    /// </summary>
    /// <param name="uri">service uri</param>
    /// <returns>service datetime</returns>
    string GetServiceDateTime(Uri uri);

    /// <summary>
    /// Method that updates the generation number for the specified uri
    /// </summary>
    /// <param name="uri">service uri</param>
    /// <param name="generationNumber">generation number</param>
    void UpdateGenerationNumber(Uri uri, int generationNumber);
		
	}
}
