/*
 * Wraps a PresentBoxDataRecord in a new PresentBoxDataModel for PresentBoxDataModelRepository.
 */
using Aries.Common;

namespace Alice.Model.PresentBox {
  public class PresentBoxDataModelFactory : AriesSingleton<PresentBoxDataModelFactory> {

    public PresentBoxDataModel Create(Data.PresentBox.PresentBoxDataRecord presentBoxDataRecord) {
      return new PresentBoxDataModel(presentBoxDataRecord);
    }

  }
}
