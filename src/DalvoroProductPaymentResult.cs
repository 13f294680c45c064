namespace DALVORO.Core
{
    /// <summary>
    /// Payment range for one product: minPayment with only this product added, maxPayment with all
    /// products.
    /// </summary>
    public class DalvoroProductPaymentResultProduct
    {
        public int id { get; set; }
        /// <summary>
        /// payment with only this product
        /// </summary>
        public double minPayment { get; set; }
        /// <summary>
        /// payment with all products
        /// </summary>
        public double maxPayment { get; set; }

        public double Factor { get; set; }
        public double Modifier { get; set; }
    }

    /// <summary>
    /// Per-product results, together with the scan context and the deal they were worked out from.
    /// </summary>
    public class DalvoroProductPaymentResult
    {
        public DalvoroProductPaymentResultProduct[] Product { get; set; }

        public ScanContext sctx { get; set; }

        public Deal deal { get; set; }
    }
}
