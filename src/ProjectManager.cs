/*
 * Owns the ordered project list and raises events when projects or output structures are added or
 * removed. Creating a project links each structure back to it through AssociatedProject. The
 * project's name comes from the input file name, made unique among the existing names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace checkCIF_DFT
{
    class ProjectManager
    {
        public event Action<Project> NewProjectAdded;
        public event Action<Project> ProjectRemoved;
        public event Action<Project> OutputStructureAdded;
        public event Action<Project> OutputStructureRemoved;

        /// <summary>
        /// A read-only view over the live list, so callers see later changes.
        /// </summary>
        public IReadOnlyList<Project> Projects => projects;

        // this list should not be modified directly, only via the add/remove methods of owning class
        private readonly List<Project> projects = new List<Project>();

        public void CreateProject(Structure structureInput)
        {
            CreateProject(structureInput, null);
        }

        public void CreateProject(Structure structureInput, Structure structureOutput)
        {
            // The name is computed before the project is added, so it is compared only against the
            // other projects.
            var project = new Project
            {
                Name = CreateProjectName(structureInput.PathFile),
                StructureInput = structureInput,
                StructureOutput = structureOutput
            };

            if (structureInput != null)
            {
                structureInput.AssociatedProject = project;
            }

            if (structureOutput != null)
            {
                structureOutput.AssociatedProject = project;
            }

            projects.Add(project);
            OnNewProjectAdded(project);
        }

        /// <summary>
        /// ProjectRemoved fires whether or not the project was in the list.
        /// </summary>
        public void RemoveProject(Project project)
        {
            projects.Remove(project);
            OnProjectRemoved(project);
        }

        /// <summary>
        /// The old analysis described the previous output, so it is cleared before listeners hear
        /// of the change.
        /// </summary>
        public void AddOutputStructure(Structure structure, Project project)
        {
            structure.AssociatedProject = project;

            project.StructureOutput = structure;
            project.ClearAnalysis();

            OnOutputStructureAdded(project);
        }

        public void RemoveOutputStructure(Project project)
        {
            project.StructureOutput = null;

            OnOutputStructureRemoved(project);
        }

        /// <summary>
        /// newIndex refers to the list after removal. For example, moving A to 2 in [A,B,C] gives
        /// [B,C,A]. An index above the shortened count throws.
        /// </summary>
        public void MoveProject(Project project, int newIndex)
        {
            projects.Remove(project);
            projects.Insert(newIndex, project);
        }

        public void RenameProject(Project project, string newName)
        {
            project.Name = newName;
        }

        /// <summary>
        /// No ProjectRemoved events are raised here.
        /// </summary>
        public void RemoveAllProjects()
        {
            projects.Clear();
        }

        public Project GetLastProject()
        {
            if (projects.Count == 0)
            {
                return null;
            }

            return projects[projects.Count-1];
        }

        /// <summary>
        /// Returns null when no project has this Id.
        /// </summary>
        public Project GetProject(int id)
        {
            return projects.Find(p => p.Id == id);
        }

        private string CreateProjectName(string pathCifOriginal)
        {
            string projectName = Path.GetFileNameWithoutExtension(pathCifOriginal);
            var projectNames = projects.Select(p => p.Name);
            return UniqueNameHelper.GetUniqueName(projectName, projectNames);
        }

        private void OnNewProjectAdded(Project project)
        {
            NewProjectAdded?.Invoke(project);
        }

        private void OnProjectRemoved(Project project)
        {
            ProjectRemoved?.Invoke(project);
        }

        private void OnOutputStructureAdded(Project project)
        {
            OutputStructureAdded?.Invoke(project);
        }

        private void OnOutputStructureRemoved(Project project)
        {
            OutputStructureRemoved?.Invoke(project);
        }
    }
}
