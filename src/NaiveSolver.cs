/*
 * Assigns each row of a cost matrix to a distinct column greedily, in row order, and reports the
 * uniqueness as Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace checkCIF_DFT
{
    internal class NaiveSolver : IAssignmentSolver
    {
        public AssignmentResult Solve(float[,] costMatrix)
        {
            int n = costMatrix.GetLength(0); // Number of Rows in A (e.g., elements in smaller unit cell)
            int m = costMatrix.GetLength(1); // Number of Columns in A (e.g., elements in larger unit cell)

            int[] assignment = new int[n];
            HashSet<int> usedColumns = new HashSet<int>();

            for (int i = 0; i < n; i++)
            {
                int minIndex = -1;
                float minCost = float.MaxValue;

                // Strict less-than gives ties to the lowest column. Earlier rows take their
                // cheapest columns first, so for [[1,2],[1,5]] row 0 takes column 0 and row 1 is
                // left with column 1.
                for (int j = 0; j < m; j++)
                {
                    if (!usedColumns.Contains(j) && costMatrix[i, j] < minCost)
                    {
                        minIndex = j;
                        minCost = costMatrix[i, j];
                    }
                }

                // Reached once every column is taken, as when rows outnumber columns.
                if (minIndex == -1)
                {
                    throw new InvalidOperationException("No valid assignment found: not enough available columns for all rows.");
                }

                assignment[i] = minIndex;
                usedColumns.Add(minIndex);
            }

            return new AssignmentResult(assignment, AssignmentUniqueness.Unknown);
        }
    }
}
