/*
 * Assigns each row of an n-by-m cost matrix (n not above m) to a distinct column at minimal total
 * cost, using the Hungarian method on a zero-padded m-by-m copy. Solve reduces rows and columns,
 * then alternates a maximum matching over near-zero cells with a cost shift driven by an
 * alternating tree until every row is matched. A backtracking search reads the assignment of the
 * first n rows from the zero cells, and a cycle search over the same cells decides whether an
 * equally cheap alternative exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace checkCIF_DFT
{
    internal class HungarianSolver : IAssignmentSolver
    {
        /// <summary>
        /// Tolerance for float rounding left by repeated subtraction; cells below it count as zero
        /// cost.
        /// </summary>
        private const float Epsilon = 1e-6f;

        public AssignmentResult Solve(float[,] costMatrix)
        {
            int n = costMatrix.GetLength(0);
            int m = costMatrix.GetLength(1);

            if (n > m)
            {
                throw new ArgumentException("Cost matrix must not have more rows than columns.");
            }

            // Rows n to m-1 stay zero, so these dummy rows take the leftover columns at no cost.
            // Example: a 2x3 matrix becomes 3x3 with an all-zero third row.
            float[,] paddedMatrix = PadToSquare(costMatrix, n, m);
            // Row reduction followed by column reduction leaves at least one zero in each row and
            // each column. The cheapest assignment does not change, because every complete
            // assignment loses the same total.
            ReduceRows(paddedMatrix, m);
            ReduceColumns(paddedMatrix, m);

            int[] matchRow = new int[m];
            int[] matchCol = new int[m];
            while (true)
            {
                // The matching is rebuilt from scratch on each pass, because AdjustMatrix can
                // create zeros that allow a larger matching.
                FindMaximumMatching(paddedMatrix, m, matchRow, matchCol);

                int assignedCount = 0;
                for (int i = 0; i < m; i++)
                {
                    if (matchRow[i] != -1) assignedCount++;
                }
                if (assignedCount == m) break; // Complete matching found.

                // The tree marks the rows reachable from unmatched rows over zero cells and
                // matched pairs. Shifting costs by the smallest uncovered cell adds a new zero for
                // the next matching.
                FindAlternatingTree(paddedMatrix, m, matchRow, matchCol, out bool[] rowInTree, out bool[] colInTree);
                AdjustMatrix(paddedMatrix, m, rowInTree, colInTree);
            }

            // matchRow is not reused here; the assignment is searched again on the final zero
            // pattern and covers only the n real rows.
            int[] assignment = CreateAssignment(paddedMatrix, n, m);
            AssignmentUniqueness uniqueness = HasAlternatingCycle(paddedMatrix, n, m, assignment) ? 
                        AssignmentUniqueness.NonUnique : AssignmentUniqueness.Unique ;

            return new AssignmentResult(assignment, uniqueness);
        }

        private float[,] PadToSquare(float[,] costMatrix, int n, int m)
        {
            float[,] paddedMatrix = new float[m, m];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    paddedMatrix[i, j] = costMatrix[i, j];
                }
            }
            return paddedMatrix;
        }

        /// <summary>
        /// Example: row [4, 2, 7] has minimum 2 and becomes [2, 0, 5]; zero padded rows are left
        /// unchanged.
        /// </summary>
        private void ReduceRows(float[,] matrix, int size)
        {
            for (int i = 0; i < size; i++)
            {
                float minVal = matrix[i, 0];
                for (int j = 1; j < size; j++)
                {
                    if (matrix[i, j] < minVal)
                    {
                        minVal = matrix[i, j];
                    }
                }
                for (int j = 0; j < size; j++)
                {
                    matrix[i, j] -= minVal;
                }
            }
        }

        private void ReduceColumns(float[,] matrix, int size)
        {
            for (int j = 0; j < size; j++)
            {
                float minVal = matrix[0, j];
                for (int i = 1; i < size; i++)
                {
                    if (matrix[i, j] < minVal)
                    {
                        minVal = matrix[i, j];
                    }
                }
                for (int i = 0; i < size; i++)
                {
                    matrix[i, j] -= minVal;
                }
            }
        }

        /// <summary>
        /// Resets both maps to -1 (unmatched), gives each row the first free zero column, then
        /// tries an augmenting path for each row still unmatched. matchRow maps a row to its column
        /// and matchCol maps a column to its row.
        /// </summary>
        private void FindMaximumMatching(float[,] matrix, int size, int[] matchRow, int[] matchCol)
        {
            for (int i = 0; i < size; i++)
            {
                matchRow[i] = -1;
                matchCol[i] = -1;
            }

            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    if (IsZero(matrix[i, j]) && matchCol[j] == -1)
                    {
                        matchRow[i] = j;
                        matchCol[j] = i;
                        break;
                    }
                }
            }

            for (int i = 0; i < size; i++)
            {
                if (matchRow[i] == -1)
                {
                    bool[] visited = new bool[size];
                    Augment(i, matrix, matchRow, matchCol, visited, size);
                }
            }
        }

        private bool Augment(int row, float[,] matrix, int[] matchRow, int[] matchCol, bool[] visited, int size)
        {
            for (int j = 0; j < size; j++)
            {
                if (IsZero(matrix[row, j]) && !visited[j])
                {
                    visited[j] = true;
                    int matchedRow = matchCol[j];
                    // A zero column is taken if it is free or if its current row can move to
                    // another unvisited zero column; on success, every match along the path shifts
                    // by one. Marking the column before recursing stops the search from looping.
                    if (matchedRow == -1 || Augment(matchedRow, matrix, matchRow, matchCol, visited, size))
                    {
                        matchRow[row] = j;
                        matchCol[j] = row;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Breadth-first search from every unmatched row: a zero cell leads to its column, and a
        /// matched column leads to its row, which joins the queue only once. The out arrays hold
        /// the rows and columns reached.
        /// </summary>
        private void FindAlternatingTree(float[,] matrix, int size, int[] matchRow, int[] matchCol, out bool[] rowInTree, out bool[] colInTree)
        {
            rowInTree = new bool[size];
            colInTree = new bool[size];
            Queue<int> queue = new Queue<int>();

            for (int i = 0; i < size; i++)
            {
                if (matchRow[i] == -1)
                {
                    rowInTree[i] = true;
                    queue.Enqueue(i);
                }
            }

            while (queue.Count > 0)
            {
                int row = queue.Dequeue();
                for (int j = 0; j < size; j++)
                {
                    if (IsZero(matrix[row, j]) && !colInTree[j])
                    {
                        colInTree[j] = true;
                        int matchedRow = matchCol[j];
                        if (matchedRow != -1 && !rowInTree[matchedRow])
                        {
                            rowInTree[matchedRow] = true;
                            queue.Enqueue(matchedRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With d the smallest cell in a tree row outside the tree columns, those cells drop by d
        /// and cells in non-tree rows under tree columns rise by d, while zeros between tree rows
        /// and tree columns stay zero. Example: d = 3 turns an uncovered 3 into a new zero.
        /// </summary>
        private void AdjustMatrix(float[,] matrix, int size, bool[] rowInTree, bool[] colInTree)
        {
            float minVal = float.MaxValue;
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    if (rowInTree[i] && !colInTree[j] && matrix[i, j] < minVal)
                    {
                        minVal = matrix[i, j];
                    }
                }
            }

            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    if (rowInTree[i] && !colInTree[j])
                    {
                        matrix[i, j] -= minVal;
                    }
                    else if (!rowInTree[i] && colInTree[j])
                    {
                        matrix[i, j] += minVal;
                    }
                }
            }
        }

        /// <summary>
        /// Backtracks row by row over the zero cells of the first n rows; each row takes a column
        /// that no earlier row holds, and a choice is undone when the later rows cannot be
        /// completed. The complete zero matching from Solve ensures that some choice succeeds.
        /// </summary>
        private int[] CreateAssignment(float[,] matrix, int n, int size)
        {
            int[] assignment = new int[n];
            bool[] usedCols = new bool[size];

            bool Backtrack(int row)
            {
                if (row == n)
                {
                    return true; // All rows successfully assigned
                }

                for (int j = 0; j < size; j++)
                {
                    if (IsZero(matrix[row, j]) && !usedCols[j])
                    {
                        assignment[row] = j;
                        usedCols[j] = true;

                        if (Backtrack(row + 1))
                        {
                            return true;
                        }

                        usedCols[j] = false; // Backtrack
                    }
                }

                return false; // Trigger backtracking if no valid assignment
            }

            if (!Backtrack(0))
            {
                throw new InvalidOperationException("No valid assignment found.");
            }

            return assignment;
        }

        /// <summary>
        /// Negative values from rounding also count as zero, since only the upper bound is tested.
        /// </summary>
        private bool IsZero(float value)
        {
            return value < Epsilon;
        }

        /// <summary>
        /// Each assigned row links to the row holding any other zero column in it, and a directed
        /// cycle means the rows on it can swap columns at equal cost. Example: rows 0 and 1 on
        /// columns 0 and 1, with zeros at [0,1] and [1,0], form a cycle. Zero cells in columns that
        /// no row holds are not followed.
        /// </summary>
        private bool HasAlternatingCycle(float[,] matrix, int n, int size, int[] assignment)
        {
            // Create a mapping from columns to rows for the assignment
            int[] colToRow = new int[size];
            for (int j = 0; j < size; j++) colToRow[j] = -1; // Initialize with invalid values
            for (int i = 0; i < n; i++) colToRow[assignment[i]] = i;

            // Track visited nodes
            int[] state = new int[n]; // 0 = unvisited, 1 = visiting, 2 = visited

            bool DFS(int row, bool[] visitedCols)
            {
                state[row] = 1; // Mark as visiting

                for (int j = 0; j < size; j++)
                {
                    if (j == assignment[row]) continue; // Skip current assignment

                    if (IsZero(matrix[row, j]))
                    {
                        // visitedCols is set only for assigned columns, so colToRow[j] is not -1
                        // once the first test passes.
                        if (visitedCols[j] && state[colToRow[j]] == 1) return true; // Cycle detected

                        int nextRow = colToRow[j];
                        if (nextRow != -1)
                        {
                            visitedCols[j] = true;

                            if (state[nextRow] == 1) return true; // Direct cycle detection
                            if (state[nextRow] == 0 && DFS(nextRow, visitedCols)) return true; // Recursive cycle
                        }
                    }
                }

                // Rows marked 2 are skipped by later searches, so each row is expanded at most
                // once overall.
                state[row] = 2; // Mark as visited
                return false;   
            }

            // Check for alternating cycles starting from each unvisited row
            for (int i = 0; i < n; i++)
            {
                if (state[i] == 0) // Unvisited
                {
                    bool[] visitedCols = new bool[size];
                    visitedCols[assignment[i]] = true; // Visit current assignment first

                    if (DFS(i, visitedCols)) return true;
                }
            }

            return false;
        }
    }
}
