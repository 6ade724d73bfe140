# ***** Field Data *****
box1_1 = ""
# ***** Calculations *****
$\="\x03\n"
individual = Individual.new
# box7_7 is only named in a comment
print 'box1_1', box1_1
def total(a)
  a + 1
end
# ~~~ End of Dataflow ~~~
