#!/bin/bash
#SBATCH --job-name=<name_short>
#SBATCH --nodes=1
#SBATCH --ntasks-per-node=128
#SBATCH --time=48:00:00

ml CASTEP
mpirun castep.mpi <name_full>
