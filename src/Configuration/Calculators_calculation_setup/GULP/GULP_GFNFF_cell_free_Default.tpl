opti conp gfnff
vectors
spacegroup
fractional
output cif <out_file_name_no_ext>-out
