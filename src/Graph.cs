/*
 * Treats a square boolean adjacency matrix as an undirected graph over atom indices and extracts
 * structure from it: connected groups of indices found by recursive depth-first search, and bonded
 * index paths of three and four vertices. Every method reads the matrix only as row-then-column
 * lookups, so results assume the symmetric matrix built by GraphHelper.CreateAdjacencyMatrix.
 */
using System.Collections.Generic;

namespace checkCIF_DFT
{
    // This class is just a wrapper around the bool[,] adjacencyMatrix
    internal class Graph
    {
        private bool[,] adjacencyMatrix;
        /// <summary>
        /// Filled by IdentifyClusters and returned by reference, so callers share this list with
        /// the instance.
        /// </summary>
        private readonly List<List<int>> clusters = new List<List<int>>();

        public Graph(bool[,] adjacencyMatrix)
        {
            this.adjacencyMatrix = adjacencyMatrix;
        }

        /// <summary>
        /// Goes through the adjacency matrix 
        /// </summary>
        /// <returns></returns>
        public List<List<int>> IdentifyClusters()
        {
            // One flag per vertex; a vertex marked by an earlier search is skipped, so each index
            // lands in exactly one cluster. Example: edges 0-1 and 2-3 on four vertices give
            // [[0,1],[2,3]], and an isolated vertex forms a cluster of its own.
            bool[] visited = new bool[adjacencyMatrix.GetLength(0)];
            List<int> currentCluster = new List<int> { };

            for (int i = 0; i < visited.Length; i++)
            {
                if (visited[i] == false)
                {
                    // The start vertex is added here because DFS adds only the neighbors it
                    // descends into.
                    currentCluster.Add(i);
                    DFS(i, visited, currentCluster);
                    clusters.Add(currentCluster);

                    currentCluster = new List<int>(); // New cluster start
                }
            }
            return clusters;
        }

        public List<List<int>> FindTriplets()
        {
            List<List<int>> triplets = new List<List<int>>();

            // Lists paths i-j-k with bonds i-j and j-k. Because k starts above i, each path
            // appears once with its smaller end first, and the last i is skipped since no k would
            // remain. Example: bonds 0-1 and 1-2 yield only [0,1,2]. The i-k bond is not checked,
            // so a triangle yields three paths.
            for (int i = 0; i < adjacencyMatrix.GetLength(0) - 1; i++)
            {
                for (int j = 0; j < adjacencyMatrix.GetLength(0); j++)
                {
                    if (j == i)
                        continue;

                    if (adjacencyMatrix[i, j] == false)
                        continue;

                    for (int k = i + 1; k < adjacencyMatrix.GetLength(0); k++)
                    {
                        if (k == j)
                            continue;

                        if (adjacencyMatrix[j, k])
                        {
                            List<int> triplet = new List<int> { i, j, k };
                            triplets.Add(triplet);
                        }
                    }
                }
            }

            return triplets;
        }

        public List<List<int>> FindQuartets()
        {
            List<List<int>> quartets = new List<List<int>>();

            for (int i = 0; i < adjacencyMatrix.GetLength(0) - 1; i++)
            {
                for (int j = 0; j < adjacencyMatrix.GetLength(0); j++)
                {
                    if (j == i)
                        continue;

                    // Check if there really is a bond between i and j
                    if (adjacencyMatrix[i, j] == false)
                        continue;

                    for (int k = 0; k < adjacencyMatrix.GetLength(0); k++)
                    {
                        if (k == i || k == j)
                            continue;

                        // Check if there really is a bond between j and k
                        if (adjacencyMatrix[j, k])
                        {
                            // Requiring l above i keeps only one direction of each path i-j-k-l,
                            // so the chain 0-1-2-3 yields [0,1,2,3] but not its reverse; i and l
                            // may themselves be bonded, as in a ring of four.
                            for (int l = i + 1; l < adjacencyMatrix.GetLength(0); l++)
                            {
                                if (l == j || l == k)
                                    continue;

                                // Check if there really is a bond between k and l
                                if (adjacencyMatrix[k, l])
                                {
                                    List<int> quartet = new List<int> { i, j, k, l };
                                    quartets.Add(quartet);
                                }
                            }
                        }
                    }
                }
            }

            return quartets;
        }

        /// <summary>
        /// The depth-first search (DFS) algorithm is a technique used to explore and traverse through a graph
        /// </summary>
        /// <param name="vertex"></param>
        /// <param name="visited"></param>
        /// <param name="currentCluster"></param>
        private void DFS(int vertex, bool[] visited, List<int> currentCluster)
        {
            visited[vertex] = true;

            // Recursion depth can reach the vertex count along a long chain; marking on entry
            // keeps a vertex from being added twice.
            for (int i = 0; i < adjacencyMatrix.GetLength(0); i++)
            {
                if (adjacencyMatrix[vertex, i] && !visited[i])
                {
                    currentCluster.Add(i);
                    DFS(i, visited, currentCluster);
                }
            }
        }

    }
}
