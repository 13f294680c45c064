using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core {
    /// <summary>
    /// Residualized ADD with delta CRV/MRM and residual change, etc
    /// </summary>
    public class QualifiedResidualizedAddUsed {
        /// <summary>
        /// Each entry holds the ADD, its description, its CRV/MRM dollar delta and its per-term
        /// residual deltas indexed by term; the list stays null until the first Add.
        /// </summary>
        private List<Tuple<DalvoroVehicleAdd, string, double, double[]>> items;
        /// <summary>
        /// Add one new residualized ADD
        /// </summary>
        /// <param name="add"></param>
        /// <param name="addName"></param>
        /// <param name="crvMRM"></param>
        /// <param name="residual"></param>
        public void Add(DalvoroVehicleAdd add, string addName, double crvMRM, double[] residual) {
            // Lazy creation keeps an instance with no ADDs at zero allocations; every reader
            // handles the null list.
            if (items == null) {
                items = new List<Tuple<DalvoroVehicleAdd, string, double, double[]>>();
            }

            items.Add(new Tuple<DalvoroVehicleAdd, string, double, double[]>(add, addName, crvMRM, residual));
        }

        /// <summary>
        /// Total Crv MRM
        /// </summary>
        /// <returns></returns>
        public double getTotalCrvMRM() {
            // Gives 0 when nothing was added, e.g. ADDs of 150 and 75 give 225.
            return items?.Sum(f => f.Item3) ?? 0;
        }

        /// <summary>
        /// Total residual adjustment of the specified term
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public double getTotalResidualAdjustment(int term) {
            // Entries without a residual array are skipped; the term must be a valid index into
            // every non-null array or this throws.
            return items?.Where(f => f.Item4 != null).Sum(f => f.Item4[term]) ?? 0;
        }

        /// <summary>
        /// Get an explained list of residualized item of the specified term
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public IEnumerable<ExplainedResidualCrvMRMAdvanceAdjustmentItem> getResidualizedItems(int term) {
            // Keeps only entries that change something for this term: a nonzero residual at that
            // index or a nonzero CRV/MRM.
            var arl = items?.Where(f => (f.Item4 != null && f.Item4[term] != 0) || f.Item3 != 0).Select(f => new ExplainedResidualCrvMRMAdvanceAdjustmentItem() {
                Add = f.Item1,
                Description = f.Item2,
                adjCRVMRM = f.Item3,
                adjResidual = f.Item4?[term] ?? 0
            });

            // Gives null rather than an empty sequence when nothing qualifies, so callers must
            // check for null; the query is lazy and runs again on each enumeration.
            return (arl != null && arl.Any()) ? arl: null;
        }
    }
}
