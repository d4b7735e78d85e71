using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Keeps the four image filters packed: enabled filters first in their original order, disabled
    /// ones after, each filter carrying its three values with it.
    /// </summary>
    public class FilterStackNormalizer
    {
        public const int FILTER_MAXIMUM_COUNT = 4;
        public const int MAXIMUM_FILTER_PARAMETER_COUNT = 3;

        private ManagerBase _manager;

        private string filterMethodPathId = "/Decoder/Filter/Filter {0}/Method";
        private string filterValuePathId = "/Decoder/Filter/Filter {0}/Value {1}";

        private object _filterUpdateLock = new object();

        public FilterStackNormalizer(ManagerBase manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// Ensures none are pushed to the end of the list and other filter orderings remain the same.
        /// </summary>
        /// <param name="currentStackedMethods">current stacked method list</param>
        /// <returns>transformation matrix</returns>
        private int[] GetNormalizationTransformationMatrix(int[] currentStackedMethods)
        {
            // Entry i is the old slot whose method and values move to slot i. For methods
            // {0,5,0,7} the result is {1,3,0,2}, giving {5,7,0,0}.
            int[] transformationMatrix = new int[FILTER_MAXIMUM_COUNT];

            int enabledFilterCnt = 0;
            int k;
            for (k = 0; k < FILTER_MAXIMUM_COUNT; k++)
            {
                if (currentStackedMethods[k] != 0)
                {
                    enabledFilterCnt++;
                }
            }

            int enablePushCnt = 0;
            // Disabled filters are written from just past the last enabled slot, so the two groups
            // never overlap and the result is a permutation of 0 to 3.
            int disabledPushCnt = enabledFilterCnt;

            for (int i = 0; i < FILTER_MAXIMUM_COUNT; i++)
            {
                if (currentStackedMethods[i] != 0)
                {
                    transformationMatrix[enablePushCnt++] = i;
                }
                else
                {
                    transformationMatrix[disabledPushCnt++] = i;
                }
            }

            return transformationMatrix;
        }

        /// <summary>
        /// Sets the filter method normalized.
        /// </summary>
        /// <param name="filterId">The filter id.</param>
        /// <param name="selectedMethodId">The selected method id.</param>
        /// <param name="param">The param.</param>
        /// <returns></returns>
        public int SetFilterMethodNormalized(int filterId, int selectedMethodId, EnumerationParameter param)
        {
            // The read, reorder and transfer run under one lock so two changes cannot each read
            // the same old stack and overwrite each other.
            lock (_filterUpdateLock)
            {
                int[] stackedFilterMethods = new int[FILTER_MAXIMUM_COUNT];
                int[,] filterParametersValue = new int[FILTER_MAXIMUM_COUNT, MAXIMUM_FILTER_PARAMETER_COUNT];

                //Get current filter configuration
                for (int i = 0; i < FILTER_MAXIMUM_COUNT; i++)
                {
                    EnumerationParameter pFilterMethod = (EnumerationParameter)param.ParameterTree.ContentDataObject(string.Format(filterMethodPathId, i + 1));
                    stackedFilterMethods[i] = pFilterMethod.Value;
                    for (int j = 0; j < MAXIMUM_FILTER_PARAMETER_COUNT; j++)
                    {
                        IntegerParameter pFilterValue = (IntegerParameter)param.ParameterTree.ContentDataObject(string.Format(filterValuePathId, i + 1, j + 1));
                        filterParametersValue[i, j] = pFilterValue.Value;
                    }
                }

                // filterId is one-based, from 1 to FILTER_MAXIMUM_COUNT, matching the parameter
                // paths.
                int previousFilterValue = stackedFilterMethods[filterId - 1];

                // set the selected method
                stackedFilterMethods[filterId - 1] = selectedMethodId;

                // if its not the same swap and transfer values
                if (previousFilterValue != selectedMethodId)
                {

                    //Get normalized filter configuration matrix
                    // Enables are pushed forward. Order stays the same.
                    int[] transformationMatrix = GetNormalizationTransformationMatrix(stackedFilterMethods);

                    //Get new filter configuration and offset values
                    int[] newStackedFilterMethods = new int[FILTER_MAXIMUM_COUNT];
                    int[,] newFilterParametersValue = new int[FILTER_MAXIMUM_COUNT, MAXIMUM_FILTER_PARAMETER_COUNT];

                    for (int i = 0; i < FILTER_MAXIMUM_COUNT; i++)
                    {
                        newStackedFilterMethods[i] = stackedFilterMethods[transformationMatrix[i]];
                        for (int j = 0; j < MAXIMUM_FILTER_PARAMETER_COUNT; j++)
                        {
                            newFilterParametersValue[i, j] = filterParametersValue[transformationMatrix[i], j];
                        }
                    }

                    int filterIdToReset = -1;

                    // Setting a filter to method 0 resets nothing; it is only moved to the back
                    // with its values.
                    if (selectedMethodId != 0)
                    {
                        // Do a reverse lookup of the transformation matrix to determine where the
                        // selected filter index is pushed to.  This the filter ID that needs
                        // desired parameter defaults applied.
                        for (int i = 0; i < transformationMatrix.Length; i++)
                        {
                            if (transformationMatrix[i] == filterId - 1)
                            {
                                filterIdToReset = i + 1;
                                break;
                            }
                        }
                    }

                    //Transfer new configuration and offset values to DataMan
                    TransferNewFilterValues(newStackedFilterMethods, newFilterParametersValue, param.ParameterTree, filterIdToReset);

                    // Returns the method now at the slot the user changed, which may be a
                    // different filter after packing. Choosing method 3 for filter 4 while filter
                    // 3 is 0 moves it to slot 3, and slot 4 then reads 0.
                    return newStackedFilterMethods[filterId - 1];
                }
                else
                {
                    // Choosing the current method again changes and sends nothing.
                    return selectedMethodId;
                }
            }
        }

        /// <summary>
        /// Swap filter methods per request of the QView filter view.
        /// </summary>
        /// <param name="filterId1">The filter id1.</param>
        /// <param name="filterId2">The filter id2.</param>
        /// <param name="paramTree">The param tree.</param>
        public void SwapFilterMethods(int filterId1, int filterId2, ParameterTree paramTree)
        {
            lock (_filterUpdateLock)
            {
                int[] stackedFilterMethods = new int[FILTER_MAXIMUM_COUNT];
                int[,] filterParametersValue = new int[FILTER_MAXIMUM_COUNT, MAXIMUM_FILTER_PARAMETER_COUNT];

                //Get current filter configuration
                for (int i = 0; i < FILTER_MAXIMUM_COUNT; i++)
                {
                    EnumerationParameter pFilterMethod = (EnumerationParameter)paramTree.ContentDataObject(string.Format(filterMethodPathId, i + 1));
                    stackedFilterMethods[i] = pFilterMethod.Value;
                    for (int j = 0; j < MAXIMUM_FILTER_PARAMETER_COUNT; j++)
                    {
                        IntegerParameter pFilterValue = (IntegerParameter)paramTree.ContentDataObject(string.Format(filterValuePathId, i + 1, j + 1));
                        filterParametersValue[i, j] = pFilterValue.Value;
                    }
                }

                //Get swapped filter configuration matrix
                int[] transformationMatrix = new int[FILTER_MAXIMUM_COUNT];
                for (int i = 0; i < FILTER_MAXIMUM_COUNT; i++)
                {
                    transformationMatrix[i] = i;
                }
                // Only the two slots trade places; no packing is done, so a swap can leave a
                // disabled filter before an enabled one. Equal ids leave the order unchanged.
                transformationMatrix[filterId1 - 1] = filterId2 - 1;
                transformationMatrix[filterId2 - 1] = filterId1 - 1;

                //Get new filter configuration and offset values
                int[] newStackedFilterMethods = new int[FILTER_MAXIMUM_COUNT];
                int[,] newFilterParametersValue = new int[FILTER_MAXIMUM_COUNT, MAXIMUM_FILTER_PARAMETER_COUNT];
                for (int i = 0; i < FILTER_MAXIMUM_COUNT; i++)
                {
                    newStackedFilterMethods[i] = stackedFilterMethods[transformationMatrix[i]];
                    for (int j = 0; j < MAXIMUM_FILTER_PARAMETER_COUNT; j++)
                    {
                        newFilterParametersValue[i, j] = filterParametersValue[transformationMatrix[i], j];
                    }
                }

                // do not reset parameter values of shifted filters
                // transfer new configuration and offset values to DataMan
                int filterIdToReset = -1;
                TransferNewFilterValues(newStackedFilterMethods, newFilterParametersValue, paramTree, filterIdToReset);
            }
        }

        private void TransferNewFilterValues(int[] newStackedMethods, int[,] newFilterValues, ParameterTree paramTree, int filterIdToReset)
        {
            // The new stack is handed to a worker, so the device may not be updated yet when this
            // method returns.
            ManagerBase.FilterUpdateWorker worker = _manager.GetFilterUpdateWorker(newStackedMethods, newFilterValues, paramTree, filterIdToReset);
            worker.StartWorker();
        }
    }
}
