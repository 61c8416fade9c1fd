# Local CASTEP run, one command per line; the lines are joined with '&' and run by CMD.exe /C.
# Placeholders: <in_file_directory> <in_file_name> <in_file_name_no_ext> <out_file_name> <omp_num_threads> <mpi_num_processes> <dryrun>
cd /d "<in_file_directory>"
set OMP_NUM_THREADS=<omp_num_threads>
castep.mpi <dryrun> <in_file_name_no_ext>
