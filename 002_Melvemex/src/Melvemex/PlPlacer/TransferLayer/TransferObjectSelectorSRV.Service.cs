using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvemex.PlPlacer.TransferLayer.WebServices;

namespace Melvemex.PlPlacer.TransferLayer
{
    public partial class TransferObjectSelectorSRV
    {
        /// <summary>The product lines, through the web client handler like the other queries.</summary>
        public Task<IList<DTOProductLine>> GetProductLinesAsync()
        {
            return WebClientHandler.CreateForGetProductLines($"{GetType()} {nameof(GetProductLinesAsync)}()")
                .RequestGetContentPlaceholderAsync<IList<DTOProductLine>>();
        }

        /// <summary>The selector holds no connection of its own: its queries share the handler's client.</summary>
        public void Dispose()
        {
        }
    }
}
